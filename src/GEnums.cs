/*
 * Declares the game's shared enums for screen states, weapons, purchase items, zombie and boss
 * kinds, game modes, AI role states and animations. It also declares a static class of string
 * identifiers for quests, leaderboards, an event and achievements. None of the enums assign
 * explicit values, so each member's integer value is its zero-based position in the declaration.
 */
using UnityEngine;


/// <summary>
/// NONE is last at value 29, so its value equals the count of the other states.
/// </summary>
public enum GameState
{
    GAMEPLAY,
    MAP,
    WEAPON,
    EQUIP,
    SHOP2,
    Attribute,
    QGAMEOVER,
    RECOMMANDEQUIPED,
    SETTING,
    LEVEL,
    MODE,
    QAICOUNTSETTING,
    PAUSE,
    PROGRESS,
    UPGRADEDEFENSE,
    SHOPCOINS,
    LEVELSELECT,
    UPGRADETJ,
    WPTJ,
    GIFT,
    KEFU,
    EXCHANGE,
    NEWPGIFT,
    MENU,
    LEVELINFO,
    EXIT,
    RATE,
    WPRECOMMEND,
    TRYGUN,
    NONE
}
public enum EndOfGameReasons
{
    timeBomb
}
/// <summary>
/// NULL is last at value 9, after nine entries from AK47 (0) to BOMB (8).
/// </summary>
public enum GUNS
{
    AK47,
    MP5,
    Groza,
    M4A1,
    AWP,
    M249,
    BLT,
    Deagle,
    BOMB,
    NULL
}
/// <summary>
/// Twenty purchasable item keys, numbered 0 to 19 in the order listed.
/// </summary>
public enum PAYITEM
{
    map1,
    map2,
    map3,
    map4,
    onemap,
    allmaps,
    coins1w,
    coins25w,
    coins4w,
    coins68w,
    coins105w,
    sfgun,
    akgold,
    m4yin,
    m249gold,
    akhero,
    m4hero,
    gift,
    newpgift,
    gift1fen
}

public enum ZMB
{
    Zombie,
    MediumBoss,
    Boss
}
/// <summary>
/// ALLWP takes value 0, ahead of the specific weapon categories.
/// </summary>
public enum QWPType
{
    ALLWP,
    HeavyMachineGun,
    RIFLEWP,
    SHOTGUN,
    SNIPERWP,
    HANDGUN,
    MAINGUN,
    SUBGUN
}

public enum ZType
{
    Zombie1,
    Zombie2,
    Boss
}


public enum GType
{
    GTAK47,
    GTM4,
    GTSNIPER,
    GTKNIFE
}

public enum GameMode
{
    CompetitiveMode,
    ZombieMode,
    EliteMode,
    SniperMode,
    KnifeMode,
    MixedMode,
    HostageRescue,
    BreakBomb
}

public enum PropsClassify
{
    ALL,                // 查看所有
    Gloves,             // 手套 
    Armor,              // 防护装备
    Medical,            // 医疗用品
    Grenade,            // 手雷
    Decoy,              // 诱饵
    Radar               // 雷达
}

/// <summary>
/// Sixteen states, from None (0) to SeekHostage (15).
/// </summary>
public enum RoleState
{
    None,   //无状态，出生第一个状态
    Idle,   //空闲
    Hide,   //隐藏，不会攻击人物
    RandomWalk,//随机游荡
    ReadyFight,//准备攻击
    Fighting, //战斗
	FightingDestroyObj,	//摧毁物体
	FightingEggObj,	//破坏地雷
	FindingPlayer,  //发现人物
	FindingDestroyObj,	//发现物体
	FindingEggObj,	//发现地雷
    Reload, //人物AI在随机游荡中遇到特殊情况换弹后继续，不会攻击人物
    Die,    //人物AI死亡
    Hited,  //角色AI被击中后
    NurseHostage,  //救人模式护送
    SeekHostage    //寻找人质
}

/// <summary>
/// Eleven animation keys, from IdleAnim (0) to HitedAnim (10); the semicolon after the closing
/// brace is legal and has no effect.
/// </summary>
public enum RoleAnim
{
    IdleAnim,
    WalkAnim,
    RunAnim,
    WalkShootAnim,
    RunShootAnim,
    ShootAnim,
    ReloadAnim,
    DieAnim,
    WalkRunAnim,
    WalkRunStopShootAnim,
    HitedAnim,
};

public enum HostageRoleState {
    Stand,
    Up,
    Down,
    Walk
}

/// <summary>
/// A shorter state set kept apart from GameState; shared names do not share values, e.g. PAUSE is 3
/// here but 12 in GameState, so casting one to the other by integer maps to a different state.
/// </summary>
public enum GameStateLc
{
    NONE,
    MENU,
    EXIT,
    PAUSE,
    GAMEPLAY,
    GAMEOVER,
    MORE
}
/// <summary>
/// Compile-time string constants named after quests, leaderboards, an event and achievements; as
/// const values they are copied into each calling assembly when it is built.
/// </summary>
public static class GPGSIds{
	
	public const string quest_kill_30_enemiesreward_10000_coins = "GPGS_ID_PLACEHOLDER_01";
	public const string leaderboard_abyss_custom_mode_wins = "GPGS_ID_PLACEHOLDER_02";
	public const string quest_kill_100_enemiesreward_30000_coins_3 = "GPGS_ID_PLACEHOLDER_03";
	public const string leaderboard_brick_custom_mode_wins = "GPGS_ID_PLACEHOLDER_04";
	public const string quest_kill_100_enemiesreward_30000_coins = "GPGS_ID_PLACEHOLDER_05";
	public const string leaderboard_town_custom_mode_wins = "GPGS_ID_PLACEHOLDER_06";
	public const string leaderboard_town_hostile_mode_rank = "GPGS_ID_PLACEHOLDER_07";
	public const string event_kill_enemies_count = "GPGS_ID_PLACEHOLDER_08";
	public const string leaderboard_abyss_hostile_mode_rank = "GPGS_ID_PLACEHOLDER_09";
	public const string leaderboard_abyss_level_mode_rank = "GPGS_ID_PLACEHOLDER_10";
	public const string achievement_primary_strike_war_shooter = "GPGS_ID_PLACEHOLDER_11";
	public const string leaderboard_dust_custom_mode_wins = "GPGS_ID_PLACEHOLDER_12";
	public const string leaderboard_dust_hostile_mode_rank = "GPGS_ID_PLACEHOLDER_13";
	public const string leaderboard_town_level_mode_rank = "GPGS_ID_PLACEHOLDER_14";
	public const string achievement_senior_strike_war_shooter = "GPGS_ID_PLACEHOLDER_15";
	public const string leaderboard_brick_hostile_mode_rank = "GPGS_ID_PLACEHOLDER_16";
	public const string leaderboard_brick_level_mode_rank = "GPGS_ID_PLACEHOLDER_17";
	public const string achievement_elite_strike_war__shooter = "GPGS_ID_PLACEHOLDER_18";
	public const string achievement_advanced_strike_war_shooter = "GPGS_ID_PLACEHOLDER_19";
	public const string quest_kill_100_enemiesreward_30000_coins_2 = "GPGS_ID_PLACEHOLDER_20";
	public const string leaderboard_dust_level_mode_rank = "GPGS_ID_PLACEHOLDER_21";
	public const string achievement_assassin_strike_war_shoot = "GPGS_ID_PLACEHOLDER_22";
}
