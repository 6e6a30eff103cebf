/*
 * Base for table rows typed by their own table, giving hooks that do nothing by default.
 */
using System;

namespace GameData.JsonObject
{
[ Serializable ]
public class BaseGen< T_TABLE > : Base
    where T_TABLE : Base
{
    public virtual void StaticSetupTableCache( DataTable< T_TABLE > dt )
    {
        // blank
    }

    public virtual bool StaticLoadFromTableSO( ITableSOLoader loader, GameDataSO gamedata )
    {
        return false;
    }
}
}
