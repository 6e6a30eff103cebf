using System;

namespace GameData.JsonObject
{
[ Serializable ]
public abstract class Base
{
    [ NonSerialized ] 
    protected IGameData _gameData;
    public IGameData GameData
    {
        get { return _gameData; }
        set { _gameData = value; }
    }

    public virtual object GetTableKey()
    {
        // Each keyed row type must override this, or table building throws.
        throw new NotImplementedException( $"GetTableKey for {GetType()} not defined" );
    }
    
    public static bool IsTestPrefixed( string value )
    { // clibot, test 로 시작하는 데이터 : 개발자들의 실험용 데이터
        // The check ignores case, so "Test_x" and "CLIBOT1" both count as test rows.
        return value.ToLower().StartsWith( "clibot" ) ||
               value.ToLower().StartsWith( "test" );
    }
    
    /// <summary>
    /// csv 내의 Table의 id값에 따른 실험용 데이터를 판단하는 고수준 메서드
    /// </summary>
    public virtual bool IsTestData()
    {
        return false;
    }

    /// <summary>
    /// 초기 로딩 종료 후 객체 간 레퍼러스(참조) 필드를 초기화하고 정리하는 로직
    /// </summary>
    public virtual void Customize( IGameData gameData )
    { // nop
    }
}
}
