/*
 * Bundle row keyed by ID that holds the res_candis string list.
 */
using System;
using System.Collections.Generic;

namespace GameData.JsonObject
{
[ Serializable ]
public class Bundle : BaseWithStringID
{
    public List<string> res_candis;
}
}
