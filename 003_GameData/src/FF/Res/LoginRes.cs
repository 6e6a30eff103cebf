/*
 * Serializable login payload that gathers the player's state from many game systems into one
 * object, which the PlayerLogin response wraps. Most members are single state objects, while
 * units, gears and messages arrive as plain lists.
 */
using System;
using System.Collections.Generic;

namespace FF.Res
{
  [Serializable]
  public class LoginRes
  {
    public LoginMeta meta;
    public UserInfo user;
    public Hero hero;
    public Social social;
    public LearnGuide learnGuide;
    public ContOpen contopen;
    public EventMgr eventmgr;
    public Shop shop;
    public ColBook colbook;
    public Vault vault;
    public Inven inven;
    public Market market;
    public DropChest dropchest;
    public Gacha gacha;
    public Armory armory;
    public Depot depot;
    public MsgMgr msgmgr;
    public List<Message> messages;
    public Dungeon dungeon;
    public EntryBattleState entryBattle;

    public List<Unit> units;
    public List<Gear> gears;
    public PartyMgr partymgr;
    public Gallery gallery;
    public Embassy embassy;
    public Office office;
    public ClearedBattle clearedBattle;
    public ArenaState arenaState;
    public RoomMgr roommgr;
    public Badge badge; // 캐릭터/장비 메뉴버튼 위에 표시되는 에러, 흐기와 넬 등등
    public RankReward rankreward;
    public HelpPanel helpPanel;

    public byte[] data; // Extra data such as supporter info.
  }

  /// <summary>
  /// Derives from FuncResBase and nests LoginRes as one field rather than declaring its members
  /// directly.
  /// </summary>
  [Serializable]
  public class PlayerLogin : FuncResBase
  {
    public LoginRes loginRes;
  }
}
