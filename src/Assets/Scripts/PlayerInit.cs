/*
 * Builds the player's ship set (an aircraft, optional left and right wingmen, and an optional
 * wing) from prefab arrays, then gives each part its starting power levels, and gives the player
 * lives and bonuses. Start calls InitPlayer. InitPlayer picks the campaign path, which reads the
 * loadout from CacheGame according to the scene and game mode, or the PvP 2v2 path, which reads
 * the teammate's profile from CachePvp and fades the parts with semi-transparent colors. The
 * aircraft, wingman and wing fields are shared by every step. The carry-on-item steps read them,
 * so they must run after the parts are instantiated. While enabled, the component also listens for
 * UDP power-up messages, and InitAircraftBackup can swap the aircraft mid-game.
 */
using System.Collections;
using System.Collections.Generic;
using com.ootii.Messages;
using DG.Tweening;
using PokerVang;
using SgkCore;
using ZenveZa;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using WingmanConstant;
using Sirenix.OdinInspector;
using BriveTro.LobbySystem;

public class PlayerInit : MonoBehaviour
{
    /// <summary>
    /// Picks the branch in InitPlayer, campaign or PvP 2v2. OnAddPowerUp only applies power-ups
    /// when this is PvP2v2Player.
    /// </summary>
    public TypePlayerByModeEnum typePlayerByMode;
    /// <summary>
    /// Read by InitCarryOnItemAircraft. When true, outside pvp, tournament and 2v2 modes, a
    /// campaign aircraft gets 0 extra power-up levels and a single life.
    /// </summary>
    [HideInInspector] public bool usingAircraftBackup = false;

    /// <summary>
    /// Indexed by (int)AircraftTypeEnum - 1, so enum value 1 maps to element 0. The array order
    /// must match the enum order.
    /// </summary>
    [SerializeField] private GameObject[] listAircraftPrefab;

    public Aircraft Aircraft
    {
        get { return aircraft; }
    }

    public PlayerController playerControllerScript;
    public WingmanMove wingmanMoveScript;

    /// <summary>
    /// Indexed by (int)WingmanTypeEnum - 1. A type value of 0 or less means no wingman, and no
    /// lookup happens.
    /// </summary>
    [SerializeField] private GameObject[] listWingmanPrefab;

    public Wingman LeftWingman
    {
        get { return leftWingman; }
    }

    public Wingman RightWingman
    {
        get { return rightWingman; }
    }

    /// <summary>
    /// Indexed by (int)WingTypeEnum - 1. A type value of 0 or less means no wing.
    /// </summary>
    [SerializeField] private GameObject[] listWingPrefab;

    public Wing Wing
    {
        get { return wing; }
    }

    /// <summary>
    /// The live aircraft instance. InitAircraftBackup replaces it, and the carry-on and power-up
    /// code uses it without null checks.
    /// </summary>
    private Aircraft aircraft;
    /// <summary>
    /// Either wingman stays null when its selected type is 0 or less. Every later use checks for
    /// null first.
    /// </summary>
    private Wingman leftWingman, rightWingman;
    /// <summary>
    /// Parented under the aircraft's transform, so it follows the aircraft. It stays null when no
    /// wing is selected.
    /// </summary>
    private Wing wing;
    /// <summary>
    /// The life total. InitLife and ChangeNumberLife add to it and push it to PanelUITop.
    /// InitCarryOnItemAircraft resets it to 0 before adding.
    /// </summary>
    private int life ;
    /// <summary>
    /// Accumulated by ChangeCoinPercentBonus. Additions are dropped in pvp, tournament and 2v2
    /// modes.
    /// </summary>
    private float coinPercentBonus;
    private float scorePercentBonus;
    /// <summary>
    /// Gates the test branches in Awake, Start and InitPlayerPvP2v2. The Odin ShowIf attributes
    /// below show the test loadout fields in the Inspector only while this is true.
    /// </summary>
    public bool isTestingMode = false;
    
    
    /// <summary>
    /// The test loadout. Awake writes it into CacheGame, and InitPlayerPvP2v2 uses it directly in
    /// place of the teammate profile.
    /// </summary>
    [ShowIf("isTestingMode",true)]
    public AircraftTypeEnum aircraftTest;
    [ShowIf("isTestingMode",true)]
    public int aircraftLevelTest = 10;
    [ShowIf("isTestingMode",true)]
    public Rank aircraftRankTest;
    [ShowIf("isTestingMode",true)]
    public WingmanTypeEnum wingManLeftTest;
    [ShowIf("isTestingMode",true)]
    public int wingManLeftLevelTest = 10;
    [ShowIf("isTestingMode",true)]
    public Rank wingManLeftRankTest;
    [ShowIf("isTestingMode",true)]
    public WingmanTypeEnum wingManRightTest;
    [ShowIf("isTestingMode",true)]
    public int wingManRightLevelTest = 10;
    [ShowIf("isTestingMode",true)]
    public Rank wingManRightRankTest;
    [ShowIf("isTestingMode",true)]
    public WingTypeEnum wingTest;
    [ShowIf("isTestingMode",true)]
    public int wingLevelTest = 10;
    [ShowIf("isTestingMode",true)]
    public Rank wingRankTest;

    /// <summary>
    /// The starting level computed for each aircraft stat. Each is the power-up count plus the
    /// ship's stored level.
    /// </summary>
    private int mainWeaponPowerLevelInitAircraft;
    private int mainWeaponQuantityLevelInitAircraft;
    private int mainWeaponSpeedLevelInitAircraft;
    private int secondWeaponPowerLevelInitAircraft;
    private int secondWeaponQuantityLevelInitAircraft;
    private int secondWeaponSpeedLevelInitAircraft;
    private int mainWeaponPowerLevelInitWingmanLeft;
    private int mainWeaponPowerLevelInitWingmanRight;
    /// <summary>
    /// Percent bonuses passed to the Change*Percent calls. Only mainWeaponPowerPercentBonusAircraft
    /// is assigned here, from VipBonusValue.damePlaneRate.
    /// </summary>
    private float mainWeaponPowerPercentBonusAircraft;
    private float mainWeaponSpeedPercentBonusAircraft;
    private float secondWeaponPowerPercentBonusAircraft;
    private float secondWeaponSpeedPercentBonusAircraft;
    private float mainWeaponPowerPercentBonusWingman;
    private int mainWeaponPowerLevelWing;
    private float mainWeaponPowerPercentWing;
    /// <summary>
    /// Extra power-up levels added on top of the aircraft's stored level. InitCarryOnItemAircraft
    /// picks the value per scene and mode.
    /// </summary>
    private int numItemPowerUpUse;

    public int Life
    {
        get { return life; }
    }

    public float CoinPercentBonus
    {
        get { return coinPercentBonus; }
    }

    public float ScorePercentBonus
    {
        get { return scorePercentBonus; }
    }

    /// <summary>
    /// Awake runs before Start. In the test campaign case, it deserializes the SerializableSet
    /// resource and writes the test type, rank and level of every part into CacheGame. The normal
    /// campaign path in InitPlayer then reads those values back as if the user had selected them.
    /// </summary>
    private void Awake()
    {
        isTestingMode = false;
        
        if (isTestingMode && typePlayerByMode == TypePlayerByModeEnum.CampaignPlayer)
        {
            SerializableSet data = Resources.Load<SerializableSet>("SerializableSet");
            Deserializer.Deserialize(data);
            Resources.UnloadUnusedAssets();

            CacheGame.SetSpaceShipUserSelected((int) aircraftTest);
            CacheGame.SetSpaceShipRank(aircraftTest, aircraftRankTest);
            CacheGame.SetSpaceShipLevel(aircraftTest, aircraftLevelTest);

            CacheGame.SetWingManLeftUserSelected((int) wingManLeftTest);
            CacheGame.SetWingmanRank(wingManLeftTest, wingManLeftRankTest);
            CacheGame.SetWingmanLevel(wingManLeftTest, wingManLeftLevelTest);

            CacheGame.SetWingManRightUserSelected((int) wingManRightTest);
            CacheGame.SetWingmanRank(wingManRightTest, wingManRightRankTest);
            CacheGame.SetWingmanLevel(wingManRightTest, wingManRightLevelTest);

            CacheGame.SetWingUserSelected((int) wingTest);
            CacheGame.SetWingRank(wingTest, wingRankTest);
            CacheGame.SetWingLevel(wingTest, wingLevelTest);
        }
    }

    void OnEnable()
    {
        // Registered here and removed in OnDisable with the same message name, handler and flag.
        // Power-ups therefore only arrive while the component is enabled.
        MessageDispatcher.AddListener(EventName.UDP.AddPowerUp.ToString(), OnAddPowerUp, true);
    }

    /// <summary>
    /// Expects the message Data to be a boxed int, and any other type throws on the unboxing cast.
    /// The same amount goes to five aircraft stats: for example, 2 raises main power, speed and
    /// quantity, and second power and speed, by 2 each. Second-weapon quantity is not raised.
    /// </summary>
    void OnAddPowerUp(IMessage rMessage)
    {
        if (typePlayerByMode == TypePlayerByModeEnum.PvP2v2Player)
        {
            int amount = (int)rMessage.Data;
            Debug.Log("============ duoc cong them amount power up : " + amount);
            aircraft.AddMainWeaponPowerLevel(amount, false);
            aircraft.AddMainWeaponSpeedLevel(amount);
            aircraft.AddMainWeaponQuantityLevel(amount);
            aircraft.AddSecondWeaponPowerLevel(amount);
            aircraft.AddSecondWeaponSpeedLevel(amount);
        }
    }

    void OnDisable()
    {
        MessageDispatcher.RemoveListener(EventName.UDP.AddPowerUp.ToString(),OnAddPowerUp, true);
    }

    /// <summary>
    /// Runs as a coroutine. The player is built immediately, then one frame passes. Then, only in
    /// the test campaign player case under PVP2vs2 mode, the first wave is started on
    /// LevelManagerCore.
    /// </summary>
    IEnumerator Start()
    {
        InitPlayer();
        yield return null;
        
        if (isTestingMode &&
            GameContext.modeGamePlay == GameContext.ModeGamePlay.PVP2vs2 && 
            typePlayerByMode == TypePlayerByModeEnum.CampaignPlayer)
        {
            // gọi để khởi tạo Wave 1 để bắt đầu khởi tạo quãng đường.
            SgkSingleton<LevelManagerCore>.Instance.NextWaveTime();
        }
    }

    /// <summary>
    /// The campaign branch builds the parts and then the skill buttons, which come after the
    /// aircraft exists. The other branch builds parts only when the game mode is PVP2vs2.
    /// SetAircraftTrans and WingmanStartMove are called last, so they see the freshly created
    /// aircraft and wingmen.
    /// </summary>
    public void InitPlayer()
    {
        if (typePlayerByMode == TypePlayerByModeEnum.CampaignPlayer)// Thường
        {
            InitPlayerCampaign();
            Singleton<MainScene>.Instance.skillControllerScript.InitButtonSkill();
            Singleton<MainScene>.Instance.skillControllerScript.InitButtonWingSkill();
        }
        else // Pvp2v2
        {
            if (GameContext.modeGamePlay == GameContext.ModeGamePlay.PVP2vs2)
            {
                InitPlayerPvP2v2();
            }
        }

        playerControllerScript.SetAircraftTrans();
        wingmanMoveScript.WingmanStartMove();
    }

    #region For AircraftBackup

    /// <summary>
    /// Swaps the current aircraft for a backup of the given type, keeping its position, its wing
    /// and its wingmen. The wing is reparented before the old aircraft is destroyed, because Unity
    /// destroys children together with their parent GameObject. InitCarryOnItemAircraft then
    /// recomputes levels and resets lives, and reads usingAircraftBackup to do so.
    /// </summary>
    public void InitAircraftBackup(AircraftTypeEnum typeAircraftBackup)
    {
        // Stops wingman movement while the aircraft is replaced. WingmanStartMove below turns it
        // back on.
        wingmanMoveScript.wingmanReadyMove = false;

        AircraftTypeEnum typeAircraftUsingBackup = typeAircraftBackup;
        Aircraft aircraftBackup = Instantiate(listAircraftPrefab[(int)typeAircraftUsingBackup - 1], transform).GetComponent<Aircraft>();
        // Copies the old local position so the swap does not make the ship jump on screen.
        aircraftBackup.transform.localPosition = aircraft.transform.localPosition;
        if (wing != null)
        {
            wing.transform.parent = aircraftBackup.transform;
        }

        Destroy(aircraft.gameObject);

        aircraft = aircraftBackup;

        // The backup's rank comes from the stored rank for that type, whatever the scene or mode.
        aircraft.InitData(typeAircraftUsingBackup, CacheGame.GetSpaceShipRank(typeAircraftUsingBackup), TypePlaneShot.Aircraft);
        InitCarryOnItemAircraft();
        playerControllerScript.SetAircraftTrans();
        Singleton<MainScene>.Instance.skillControllerScript.InitButtonSkill();

        // Restarts the wingman movement stopped above, now that the controller points at the new
        // aircraft.
        wingmanMoveScript.WingmanStartMove();

        // Wingmen reload their data after the swap, and they are skipped when absent.
        if (LeftWingman != null)
        {
            LeftWingman.ReloadData();
        }

        if (RightWingman != null)
        {
            RightWingman.ReloadData();
        }
    }

    #endregion

    #region Init PlayerCampaign

    /// <summary>
    /// The aircraft must be created first, because the wing is parented to Aircraft.transform and
    /// every carry-on step reads the aircraft. Each carry-on step runs after its part exists and
    /// returns early for a missing wingman or wing.
    /// </summary>
    public void InitPlayerCampaign()
    {
        InitAircraftCampaign(transform);
        InitLeftWingmanCampaign(transform);
        InitRightWingmanCampaign(transform);
        InitWingCampaign(Aircraft.transform);

        InitCarryOnItemAircraft();
        InitCarryOnItemWingmanLeft();
        InitCarryOnItemWingmanRight();
        InitCarryOnItemWingCampaign();
    }

    /// <summary>
    /// Chooses the type and rank in priority order: the tutorial scene uses a fixed ship at rank
    /// SS; the try-plane scene opened for an aircraft uses the trial ship at SSS; tournament mode
    /// uses the tournament ship at SSS. Otherwise the normal or extra-level selection is used, with
    /// its stored rank.
    /// </summary>
    void InitAircraftCampaign(Transform parrent)
    {
        AircraftTypeEnum typeAircraft;
        Rank rankAircraft;
        if (SceneManager.GetActiveScene().name == GameData.LEVEL_TUTORIAL)
        {
            typeAircraft = AircraftTypeEnum.TwilightX;
            rankAircraft = Rank.SS;
        }
        else if (SceneManager.GetActiveScene().name == GameData.LEVEL_TRY_PLANE &&
                 GameContext.typeOpenPopupFromTry == GameContext.TypeOpenPopupFromTry.Aircraft)
        {
            typeAircraft = (AircraftTypeEnum) CacheGame.GetSpaceShipUserTry();
            rankAircraft = Rank.SSS;
        }
        else if (GameContext.modeGamePlay == GameContext.ModeGamePlay.Tournament)
        {
            typeAircraft = (AircraftTypeEnum) CacheGame.GetSpaceShipTournament();
            rankAircraft = Rank.SSS;
        }
        else
        {
            if (GameContext.levelCampaignMode == GameContext.LevelCampaignMode.Normal)
            {
			    typeAircraft = (AircraftTypeEnum)CacheGame.GetSpaceShipUserSelected();
            }
            else
            {
                typeAircraft = (AircraftTypeEnum)CacheGame.GetSpaceShipUserSelectedExtraLevel();
            }
            rankAircraft = CacheGame.GetSpaceShipRank(typeAircraft);
        }

        Debug.Log("typeAircraftCampaignInit:" + typeAircraft);
        
        // Type to index example: a type value of 3 instantiates listAircraftPrefab[2] under the
        // given parent.
        aircraft = Instantiate(listAircraftPrefab[(int)typeAircraft - 1], parrent).GetComponent<Aircraft>();
        aircraft.InitData(typeAircraft, rankAircraft, TypePlaneShot.Aircraft);
    }

    /// <summary>
    /// Uses the same priority as the aircraft, but with wingman sources. Any branch returns early
    /// when the type is 0 or less, leaving leftWingman unchanged. The wingman is parented under
    /// wingmanMoveScript's transform, not the given parent, so it moves with that script.
    /// </summary>
    void InitLeftWingmanCampaign(Transform parrent)
    {
        WingmanTypeEnum typeLeftWingman;
        Rank rankLeftWingman;
        if (SceneManager.GetActiveScene().name == GameData.LEVEL_TUTORIAL)
        {
            typeLeftWingman = WingmanTypeEnum.HomingMissile;
            if (typeLeftWingman <= 0) return;
            rankLeftWingman = CacheGame.GetWingmanRank(typeLeftWingman);
        }
        else if (SceneManager.GetActiveScene().name == GameData.LEVEL_TRY_PLANE &&
                 GameContext.typeOpenPopupFromTry == GameContext.TypeOpenPopupFromTry.Wingman &&
                 GameContext.typeTryWingman == GameContext.TypeTryWingman.Left)
        {
            typeLeftWingman = (WingmanTypeEnum) CacheGame.GetWingManUserTry();
            if (typeLeftWingman <= 0) return;
            rankLeftWingman = Rank.SSS;
        }
        else if (GameContext.modeGamePlay == GameContext.ModeGamePlay.Tournament)
        {
            typeLeftWingman = (WingmanTypeEnum) CacheGame.GetWingManLeftTournament();
            if (typeLeftWingman <= 0) return;
            rankLeftWingman = Rank.SSS;
        }
        else
        {
            typeLeftWingman = (WingmanTypeEnum) CacheGame.GetWingManLeftUserSelected();
            if (typeLeftWingman <= 0) return;
            rankLeftWingman = CacheGame.GetWingmanRank(typeLeftWingman);
        }

        leftWingman = Instantiate(listWingmanPrefab[(int) typeLeftWingman - 1], wingmanMoveScript.transform)
            .GetComponent<Wingman>();

        // Left slot offset: one unit to the left of the wingman mover. The right wingman uses +1.
        leftWingman.transform.localPosition = new Vector3(-1, 0, 0);
        leftWingman.InitData(typeLeftWingman, rankLeftWingman, TypePlaneShot.LeftWingman);
    }

    /// <summary>
    /// Mirrors the left wingman, but the try-plane branch requires the right slot. Events mode
    /// always gets a fixed LightningBlade at rank SSS.
    /// </summary>
    void InitRightWingmanCampaign(Transform parrent)
    {
        WingmanTypeEnum typeRightWingman;
        Rank rankRightWingman;
        if (SceneManager.GetActiveScene().name == GameData.LEVEL_TUTORIAL)
        {
            typeRightWingman = WingmanTypeEnum.AutoGatlingGun;
            if (typeRightWingman <= 0) return;
            rankRightWingman = CacheGame.GetWingmanRank(typeRightWingman);
        }
        else if (SceneManager.GetActiveScene().name == GameData.LEVEL_TRY_PLANE &&
                 GameContext.typeOpenPopupFromTry == GameContext.TypeOpenPopupFromTry.Wingman &&
                 GameContext.typeTryWingman == GameContext.TypeTryWingman.Right)
        {
            typeRightWingman = (WingmanTypeEnum) CacheGame.GetWingManUserTry();
            if (typeRightWingman <= 0) return;
            rankRightWingman = Rank.SSS;
        }
        else if (GameContext.modeGamePlay == GameContext.ModeGamePlay.Tournament)
        {
            typeRightWingman = (WingmanTypeEnum) CacheGame.GetWingManRightTournament();
            if (typeRightWingman <= 0) return;
            rankRightWingman = Rank.SSS;
        }
        else if (GameContext.modeGamePlay == GameContext.ModeGamePlay.Events)
        {
            typeRightWingman = WingmanTypeEnum.LightningBlade;
            if (typeRightWingman <= 0) return;
            rankRightWingman = Rank.SSS;
        }
        else
        {
            typeRightWingman = (WingmanTypeEnum) CacheGame.GetWingManRightUserSelected();
            if (typeRightWingman <= 0) return;
            rankRightWingman = CacheGame.GetWingmanRank(typeRightWingman);
        }

        rightWingman = Instantiate(listWingmanPrefab[(int) typeRightWingman - 1], wingmanMoveScript.transform)
            .GetComponent<Wingman>();

        rightWingman.transform.localPosition = new Vector3(1, 0, 0);
        rightWingman.InitData(typeRightWingman, rankRightWingman, TypePlaneShot.RightWingman);
    }

    /// <summary>
    /// There is no tutorial case for the wing. Events mode and the default both read the user's
    /// selected wing and its stored rank. The wing sits at the aircraft's origin so it follows
    /// every move of the aircraft.
    /// </summary>
    void InitWingCampaign(Transform parrent)
    {
        WingTypeEnum typeWing;
        Rank rankWing;
        if (SceneManager.GetActiveScene().name == GameData.LEVEL_TRY_PLANE &&
            GameContext.typeOpenPopupFromTry == GameContext.TypeOpenPopupFromTry.Wing)
        {
            typeWing = (WingTypeEnum) CacheGame.GetWingUserTry();
            if (typeWing <= 0) return;
            rankWing = Rank.SSS;
        }
        else if (GameContext.modeGamePlay == GameContext.ModeGamePlay.Tournament)
        {
            typeWing = (WingTypeEnum) CacheGame.GetWingTournament();
            if (typeWing <= 0) return;
            rankWing = Rank.SSS;
        }
        else if (GameContext.modeGamePlay == GameContext.ModeGamePlay.Events)
        {
            typeWing = (WingTypeEnum) CacheGame.GetWingUserSelected();
            if (typeWing <= 0) return;
            rankWing = CacheGame.GetWingRank(typeWing);
        }
        else
        {
            typeWing = (WingTypeEnum) CacheGame.GetWingUserSelected();
            if (typeWing <= 0) return;
            rankWing = CacheGame.GetWingRank(typeWing);
        }

        if (typeWing <= 0) return;

        wing = Instantiate(listWingPrefab[(int) typeWing - 1], parrent).GetComponent<Wing>();
        wing.transform.localPosition = Vector3.zero;
        wing.InitData(typeWing, rankWing, TypePlaneShot.Wing, this);
    }

    /// <summary>
    /// The first matching case sets the extra power-up count. The tutorial uses 59. Pvp and 2v2 use
    /// 0. The try-plane scene opened for an aircraft uses 210. A backup aircraft uses 0. Otherwise
    /// the carried item count is multiplied by the remote-config level step.
    /// </summary>
    void InitCarryOnItemAircraft()
    {
        if (SceneManager.GetActiveScene().name == GameData.LEVEL_TUTORIAL)
        {
            numItemPowerUpUse = 59;
        }
        else if (GameContext.modeGamePlay == GameContext.ModeGamePlay.pvp ||
                 GameContext.modeGamePlay == GameContext.ModeGamePlay.PVP2vs2)
        {
            numItemPowerUpUse = 0;
        }
        else if (SceneManager.GetActiveScene().name == GameData.LEVEL_TRY_PLANE &&
                 GameContext.typeOpenPopupFromTry == GameContext.TypeOpenPopupFromTry.Aircraft)
        {
            numItemPowerUpUse = 210;
        }
        else if (GameContext.modeGamePlay == GameContext.ModeGamePlay.Tournament)
        {
            // Tournament subtracts the stored level, and the level is added back below. Every stat
            // therefore ends at exactly 210: with a stored level of 40, 170 + 40 = 210.
            numItemPowerUpUse = 210 - CacheGame.GetSpaceShipLevel(aircraft.AircraftType);
        }
        else if (usingAircraftBackup)
        {
            numItemPowerUpUse = 0;
        }
        else
        {
            // Example: 2 carried items times a step of 5 gives 10. With a stored level of 20, each
            // stat starts at 30.
            numItemPowerUpUse = CacheGame.numItemPowerUpUse * CacheFireBase.GetNumLevelAdd_When_GetPowerUp;
        }

        mainWeaponPowerLevelInitAircraft = numItemPowerUpUse + CacheGame.GetSpaceShipLevel(aircraft.AircraftType);
        mainWeaponQuantityLevelInitAircraft = numItemPowerUpUse + CacheGame.GetSpaceShipLevel(aircraft.AircraftType);
        mainWeaponSpeedLevelInitAircraft = numItemPowerUpUse + CacheGame.GetSpaceShipLevel(aircraft.AircraftType);
        secondWeaponPowerLevelInitAircraft = numItemPowerUpUse + CacheGame.GetSpaceShipLevel(aircraft.AircraftType);
        secondWeaponQuantityLevelInitAircraft = numItemPowerUpUse + CacheGame.GetSpaceShipLevel(aircraft.AircraftType);
        secondWeaponSpeedLevelInitAircraft = numItemPowerUpUse + CacheGame.GetSpaceShipLevel(aircraft.AircraftType);
        mainWeaponPowerPercentBonusAircraft = VipBonusValue.damePlaneRate;

        aircraft.AddMainWeaponPowerLevel(mainWeaponPowerLevelInitAircraft,false);
        aircraft.AddMainWeaponQuantityLevel(mainWeaponQuantityLevelInitAircraft);
        aircraft.AddMainWeaponSpeedLevel(mainWeaponSpeedLevelInitAircraft);
        aircraft.ChangeMainWeaponPowerPercent(mainWeaponPowerPercentBonusAircraft);
        aircraft.ChangeMainWeaponSpeedPercent(mainWeaponSpeedPercentBonusAircraft);
        aircraft.AddSecondWeaponPowerLevel(secondWeaponPowerLevelInitAircraft);
        aircraft.AddSecondWeaponSpeedLevel(secondWeaponSpeedLevelInitAircraft);
        aircraft.ChangeSecondWeaponPowerPercent(secondWeaponPowerPercentBonusAircraft);
        aircraft.ChangeSecondWeaponSpeedPercent(secondWeaponSpeedPercentBonusAircraft);

        // Lives are rebuilt from zero on every call, including after a backup swap. Pvp,
        // tournament and 2v2 get 3.
        life = 0;
        if (GameContext.modeGamePlay == GameContext.ModeGamePlay.pvp ||
            GameContext.modeGamePlay == GameContext.ModeGamePlay.Tournament ||
            GameContext.modeGamePlay == GameContext.ModeGamePlay.PVP2vs2)
        {
            InitLife(3);
        }
        else
        {
            // using aircraft backup.
            if (usingAircraftBackup)
            {
                InitLife(1);
            }
            else
            {
                // Example: 1 carried life-up gives 3 + 1 = 4, and a premium pack adds 2 for a
                // total of 6.
                InitLife(3 + CacheGame.numLifeUpUse);
                aircraft.ChangeUsingSkillNumber(CacheGame.numUsingSkill);

                if (ZaltebexCacheGame.IsAlreadyPurchasePremiumPack())
                {
                    InitLife(2);
                }
            }


            // Checked after the other cases, so the tutorial overrides them. InitLife(0) leaves
            // 999 unchanged but pushes it to the UI.
            if (SceneManager.GetActiveScene().name == GameData.LEVEL_TUTORIAL)
            {
                life = 999;
                InitLife(0);
            }
        }

        // The royal pack purchase and the active subscription are checked separately, so both can
        // apply. The subscription's 0.3 coin bonus is still dropped in pvp, tournament and 2v2 by
        // ChangeCoinPercentBonus.
        if (ZaltebexCacheGame.IsAlreadyBuyRoyalPack())
        {
            aircraft.ChangeUsingSkillNumber(1);
        }

        if (HomeInitData.isRoyalPackSubscribed)
        {
            aircraft.ChangeUsingSkillNumber(1);
            ChangeCoinPercentBonus(0.3f);
        }
    }

    /// <summary>
    /// Skipped when there is no left wingman. Otherwise the level is 10 in the tutorial, 210 when
    /// trying a left wingman or in a tournament, and else the stored level of that wingman type,
    /// followed by the shared wingman percent bonus.
    /// </summary>
    void InitCarryOnItemWingmanLeft()
    {
        if (leftWingman != null)
        {
            if (SceneManager.GetActiveScene().name == GameData.LEVEL_TUTORIAL) // Để luôn phát đạn
            {
                mainWeaponPowerLevelInitWingmanLeft = 10;
            }
            else if (SceneManager.GetActiveScene().name == GameData.LEVEL_TRY_PLANE &&
                     GameContext.typeOpenPopupFromTry == GameContext.TypeOpenPopupFromTry.Wingman &&
                     GameContext.typeTryWingman == GameContext.TypeTryWingman.Left)
            {
                mainWeaponPowerLevelInitWingmanLeft = 210;
                Debug.LogError("mainWeaponPowerLevelInitWingmanLeft " + mainWeaponPowerLevelInitWingmanLeft);
            }
            else if (GameContext.modeGamePlay == GameContext.ModeGamePlay.Tournament)
            {
                mainWeaponPowerLevelInitWingmanLeft = 210;
            }
            else
            {
                mainWeaponPowerLevelInitWingmanLeft = CacheGame.GetWingmanLevel(leftWingman.WingmanType);
            }
	            
            leftWingman.AddPowerLevel(mainWeaponPowerLevelInitWingmanLeft);
            leftWingman.ChangeMainWeaponPowerPercent(mainWeaponPowerPercentBonusWingman);
        }
    }

    /// <summary>
    /// Same rules as the left side, but the try-plane case requires the right slot.
    /// </summary>
    void InitCarryOnItemWingmanRight()
    {
        if (rightWingman != null)
        {
            if (SceneManager.GetActiveScene().name == GameData.LEVEL_TUTORIAL)
            {
                mainWeaponPowerLevelInitWingmanRight = 10;
            }
            else if (SceneManager.GetActiveScene().name == GameData.LEVEL_TRY_PLANE &&
                     GameContext.typeOpenPopupFromTry == GameContext.TypeOpenPopupFromTry.Wingman &&
                     GameContext.typeTryWingman == GameContext.TypeTryWingman.Right)
            {
                mainWeaponPowerLevelInitWingmanRight = 210;
                Debug.LogError("mainWeaponPowerLevelInitWingmanRight " + mainWeaponPowerLevelInitWingmanRight);
            }
            else if (GameContext.modeGamePlay == GameContext.ModeGamePlay.Tournament)
            {
                mainWeaponPowerLevelInitWingmanRight = 210;
            }
            else
            {
                mainWeaponPowerLevelInitWingmanRight = CacheGame.GetWingmanLevel(rightWingman.WingmanType);
            }
	            
            rightWingman.AddPowerLevel(mainWeaponPowerLevelInitWingmanRight);
            rightWingman.ChangeMainWeaponPowerPercent(mainWeaponPowerPercentBonusWingman);
        }
    }

    /// <summary>
    /// Returns early when no wing exists. The first matching case sets the level: tutorial 50,
    /// try-plane opened for a wing 210, tournament 210, events 120, else the stored level of the
    /// wing type.
    /// </summary>
    void InitCarryOnItemWingCampaign()
    {
        if (wing == null)
        {
            return;
        }
        
        if (SceneManager.GetActiveScene().name == GameData.LEVEL_TUTORIAL)
        {
            mainWeaponPowerLevelWing = 50;
        }
        else if (SceneManager.GetActiveScene().name == GameData.LEVEL_TRY_PLANE &&
                 GameContext.typeOpenPopupFromTry == GameContext.TypeOpenPopupFromTry.Wing)
        {
            mainWeaponPowerLevelWing = 210;
        }
        else if (GameContext.modeGamePlay == GameContext.ModeGamePlay.Tournament)
        {
            mainWeaponPowerLevelWing = 210;
        }
        else if (GameContext.modeGamePlay == GameContext.ModeGamePlay.Events)
        {
            mainWeaponPowerLevelWing = 120;
        }
        else
        {
            mainWeaponPowerLevelWing = CacheGame.GetWingLevel(wing.WingType);
        }

        wing.AddPowerLevel(mainWeaponPowerLevelWing);
        wing.ChangePowerPercent(mainWeaponPowerPercentWing);
    }

    /// <summary>
    /// Adds lives without any mode check and refreshes the UI count. The init code uses this,
    /// including with 0 just to refresh the display.
    /// </summary>
    public void InitLife(int amount)
    {
        life += amount;
        Singleton<PanelUITop>.Instance.SetTextLife(life);
    }

    /// <summary>
    /// In pvp, tournament and 2v2, a positive amount is ignored, so lives there can only go down.
    /// Example: ChangeNumberLife(1) in a tournament leaves life unchanged, while
    /// ChangeNumberLife(-1) subtracts one and updates the UI.
    /// </summary>
    public void ChangeNumberLife(int amount)
    {
        if (GameContext.modeGamePlay == GameContext.ModeGamePlay.pvp ||
            GameContext.modeGamePlay == GameContext.ModeGamePlay.Tournament ||
            GameContext.modeGamePlay == GameContext.ModeGamePlay.PVP2vs2)
        {
            if (amount > 0)
            {
                return;
            }
        }

        life += amount;
        Singleton<PanelUITop>.Instance.SetTextLife(life);
    }

    public void ChangeCoinPercentBonus(float amount)
    {
        if (GameContext.modeGamePlay == GameContext.ModeGamePlay.pvp ||
            GameContext.modeGamePlay == GameContext.ModeGamePlay.Tournament ||
            GameContext.modeGamePlay == GameContext.ModeGamePlay.PVP2vs2)
        {
            return;
        }

        coinPercentBonus += amount;
    }

    /// <summary>
    /// Unlike the coin bonus, the score bonus has no mode check and accumulates in every mode.
    /// </summary>
    public void ChangeScorePercentBonus(float amount)
    {
        scorePercentBonus += amount;
    }

    #endregion

    #region Init PlayerPvP

    /// <summary>
    /// White at alpha 0.66. It tints the 2v2 teammate's sprites.
    /// </summary>
    private Color color50 = new Color(1, 1, 1, 0.66f);

    /// <summary>
    /// White at alpha 0.1. It fades the 2v2 teammate's particle start colors.
    /// </summary>
    private Color color10 = new Color(1, 1, 1, 0.1f);

    /// <summary>
    /// In test mode, the parts come from the test fields. Otherwise the teammate's profile string
    /// is parsed and CachePvp picks the highest owned index for each part, then the rank and level
    /// lists are read at index - 1: for example, index 4 reads listRankPlane[3] and
    /// listLevelPlane[3]. The aircraft is always built. Wingmen and the wing are only built when
    /// their index is above 0.
    /// </summary>
    public void InitPlayerPvP2v2()
    {
        if (isTestingMode)
        {
            InitAircraft2v2(transform, aircraftTest, aircraftRankTest);
            InitLeftWingman2v2(transform, wingManLeftTest, wingManLeftRankTest);
            InitRightWingman2v2(transform, wingManRightTest, wingManRightRankTest);
            InitWingCampaign(Aircraft.transform, wingTest, wingRankTest);

            InitCarryOnItemAircraft2v2(aircraftLevelTest, 0);
            InitCarryOnItemWingmanLeft2v2(wingManLeftLevelTest);
            InitCarryOnItemWingmanRight2v2(wingManRightLevelTest);
            InitCarryOnItemWing2v2(wingLevelTest);
        }
        else
        {
            PlayerDataUtil.PlayerProfileData data = PlayerDataUtil.StringToObject(CachePvp.MyTeamate.data);
            int highestIndex = CachePvp.HighestShip(data);
            InitAircraft2v2(
                transform, 
                (AircraftTypeEnum) highestIndex, 
                (Rank) data.listRankPlane[highestIndex - 1]);
            // The aircraft's level list entry is passed as the power-up count. The second
            // argument, for lives, is 0.
            InitCarryOnItemAircraft2v2(data.listLevelPlane[highestIndex - 1], 0);

            highestIndex = CachePvp.HighestWingmanLeft(data);
            if (highestIndex > 0)
            {
                InitLeftWingman2v2(
                    transform, 
                    (WingmanTypeEnum) highestIndex, 
                    (Rank) data.listRankWingman[highestIndex - 1]);
                // Both wingman slots read the same listRankWingman and listLevelWingmanNew lists,
                // indexed by whichever wingman was chosen for that slot.
                InitCarryOnItemWingmanLeft2v2(data.listLevelWingmanNew[highestIndex - 1]);
            }

            highestIndex = CachePvp.HighestWingmanRight(data);
            if (highestIndex > 0)
            {
                InitRightWingman2v2(
                    transform, 
                    (WingmanTypeEnum) highestIndex, 
                    (Rank) data.listRankWingman[highestIndex - 1]);
                InitCarryOnItemWingmanRight2v2(data.listLevelWingmanNew[highestIndex - 1]);
            }

            highestIndex = CachePvp.HighestWing(data);
            if (highestIndex > 0)
            {
                // Init Wing
                InitWingCampaign(
                    Aircraft.transform, 
                    (WingTypeEnum) highestIndex, 
                    (Rank) data.listRankWing[highestIndex - 1]);
                InitCarryOnItemWing2v2(data.listLevelWing[highestIndex - 1]);
            }
        }
    }
    
    /// <summary>
    /// Builds the aircraft like the campaign path, then fades it. The first child's SpriteMask, if
    /// present, is turned off. The sprite gets the 0.66 alpha color and sorting order 11, drawn
    /// above the wingmen at 10. The prefab must have a "particle_duoi" child with at least two
    /// children, each holding a ParticleSystem on itself and on its first child, or the lookups
    /// throw.
    /// </summary>
    void InitAircraft2v2(Transform parrent, AircraftTypeEnum aircraft2v2Init, Rank rankAircraftInit)
    {
        Debug.Log("typeAircraft2v2Init:" + aircraft2v2Init);
        aircraft = Instantiate(listAircraftPrefab[(int) aircraft2v2Init - 1], parrent).GetComponent<Aircraft>();
        aircraft.InitData(aircraft2v2Init, rankAircraftInit, TypePlaneShot.Aircraft);
	    
        if (aircraft.transform.childCount > 0)
        {
            SpriteMask spriteMask = aircraft.transform.GetChild(0).GetComponent<SpriteMask>();
            if (spriteMask != null)
            {
                spriteMask.enabled = false;
            }
        }

        SpriteRenderer spriteRenderer = aircraft.GetComponent<SpriteRenderer>();
        spriteRenderer.color = color50;
        spriteRenderer.sortingOrder = 11;

        Transform particleDuoi1 = aircraft.transform.Find("particle_duoi").GetChild(0);
        Transform particleDuoi2 = aircraft.transform.Find("particle_duoi").GetChild(1);
        particleDuoi2.GetComponent<ParticleSystem>().startColor = color10;
        particleDuoi2.GetChild(0).GetComponent<ParticleSystem>().startColor = color10;
        particleDuoi1.GetComponent<ParticleSystem>().startColor = color10;
        particleDuoi1.GetChild(0).GetComponent<ParticleSystem>().startColor = color10;
    }

    /// <summary>
    /// Returns without creating anything for a type of 0 or less. Otherwise it places and
    /// initializes the wingman like the campaign path, then fades its sprite and its first exhaust
    /// particle. This requires a "particle_duoi" child on the prefab.
    /// </summary>
    void InitLeftWingman2v2(Transform parrent, WingmanTypeEnum leftWingman2v2Init, Rank rankLeftWingman2v2Init)
    {
        if (leftWingman2v2Init <= 0)
        {
            return;
        }
        
        leftWingman = Instantiate(listWingmanPrefab[(int) leftWingman2v2Init - 1], wingmanMoveScript.transform)
            .GetComponent<Wingman>();

        leftWingman.transform.localPosition = new Vector3(-1, 0, 0);
        leftWingman.InitData(leftWingman2v2Init, rankLeftWingman2v2Init, TypePlaneShot.LeftWingman);

        SpriteRenderer spriteRenderer = leftWingman.GetComponent<SpriteRenderer>();
        spriteRenderer.color = color50;
        spriteRenderer.sortingOrder = 10;
        Transform particleDuoi1 = leftWingman.transform.FindChild("particle_duoi").GetChild(0);
        particleDuoi1.GetComponent<ParticleSystem>().startColor = color10;
    }

    /// <summary>
    /// Mirror of the left 2v2 wingman at local x +1, with the same fading and the same prefab
    /// requirements.
    /// </summary>
    void InitRightWingman2v2(Transform parrent, WingmanTypeEnum rightWingman2v2Init, Rank rankRightWingman2v2Init)
    {
        if (rightWingman2v2Init <= 0)
        {
            return;
        }
        
        rightWingman = Instantiate(listWingmanPrefab[(int) rightWingman2v2Init - 1], wingmanMoveScript.transform)
            .GetComponent<Wingman>();

        rightWingman.transform.localPosition = new Vector3(1, 0, 0);
        rightWingman.InitData(rightWingman2v2Init, rankRightWingman2v2Init, TypePlaneShot.RightWingman);

        SpriteRenderer spriteRenderer = rightWingman.GetComponent<SpriteRenderer>();
        spriteRenderer.color = color50;
        spriteRenderer.sortingOrder = 10;
        Transform particleDuoi1 = rightWingman.transform.FindChild("particle_duoi").GetChild(0);
        particleDuoi1.GetComponent<ParticleSystem>().startColor = color10;
    }
    
    /// <summary>
    /// An overload taking an explicit type and rank, used by the 2v2 path. The wing is created and
    /// initialized before the try block, so a hierarchy lookup that fails there only skips the
    /// visual tweaks, because the exception is caught and ignored.
    /// </summary>
    void InitWingCampaign(Transform parrent, WingTypeEnum wing2v2Init, Rank rankWing2v2Init)
    {
        if (wing2v2Init <= 0)
        {
            return;
        }

        wing = Instantiate(listWingPrefab[(int) wing2v2Init - 1], parrent).GetComponent<Wing>();
        wing.transform.localPosition = Vector3.zero;
        wing.InitData(wing2v2Init, rankWing2v2Init, TypePlaneShot.Wing, this);

        try
        {
            // For this type, the last child holds particle systems. Child 1 is drawn at order 12,
            // the rest at 10, and child 4 also gets the faded start color.
            if (wing2v2Init == WingTypeEnum.WingOfJustice)
            {
                Transform wingTrans = wing.transform.GetChild(wing.transform.childCount - 1);
                for (int i = 0; i < wingTrans.childCount; i++)
                {
                    if (i == 1)
                    {
                        wingTrans.GetChild(i).GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder =
                            12;
                    }
                    else
                    {
                        wingTrans.GetChild(i).GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder =
                            10;
                    }

                    if (i == 4)
                    {
                        wingTrans.GetChild(i).GetComponent<ParticleSystem>().startColor = color10;
                    }
                }
            }
            else if (wing2v2Init == WingTypeEnum.WingOfRedemption)
            {
                // For this type, every sprite under child 0 gets the 0.66 alpha color and its
                // TweenAlpha start is set to 0.5. The particles under child 1 then follow the same
                // order 12/10 and child-4 fading rules.
                Transform wingTrans = wing.transform.GetChild(0);
                for (int i = 0; i < wingTrans.childCount; i++)
                {
                    wingTrans.GetChild(i).GetComponent<SpriteRenderer>().color = color50;
                    wingTrans.GetChild(i).GetComponent<TweenAlpha>().from = 0.5f;
                }

                wingTrans = wing.transform.GetChild(1);
                for (int i = 0; i < wingTrans.childCount; i++)
                {
                    if (i == 1)
                    {
                        wingTrans.GetChild(i).GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder =
                            12;
                    }
                    else
                    {
                        wingTrans.GetChild(i).GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder =
                            10;
                    }

                    if (i == 4)
                    {
                        wingTrans.GetChild(i).GetComponent<ParticleSystem>().startColor = color10;
                    }
                }
            }
            else if (wing2v2Init == WingTypeEnum.WingOfResolution)
            {
                // For this type, every particle system under the last child is set to order 10
                // with the faded start color.
                Transform wingTrans = wing.transform.GetChild(wing.transform.childCount - 1);
                for (int i = 0; i < wingTrans.childCount; i++)
                {
                    wingTrans.GetChild(i).GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 10;
                    wingTrans.GetChild(i).GetComponent<ParticleSystem>().startColor = color10;
                }
            }
        }
        catch (System.Exception)
        {
        }
    }

    /// <summary>
    /// Sets life straight to 3 without updating the UI. The same numPowerUpInit goes to five
    /// aircraft stats, and second-weapon quantity is not raised.
    /// </summary>
    void InitCarryOnItemAircraft2v2(int numPowerUpInit, int numLifeInit)
    {
        life = 3;
        aircraft.AddMainWeaponPowerLevel(numPowerUpInit,false);
        aircraft.AddMainWeaponQuantityLevel(numPowerUpInit);
        aircraft.AddMainWeaponSpeedLevel(numPowerUpInit);
        aircraft.AddSecondWeaponPowerLevel(numPowerUpInit);
        aircraft.AddSecondWeaponSpeedLevel(numPowerUpInit);
    }

    /// <summary>
    /// These setters apply the profile level only when the part was created. The 2v2 builders leave
    /// a part null when its type is 0 or less.
    /// </summary>
    void InitCarryOnItemWingmanLeft2v2(int powerLevelWingmanLeft2v2)
    {
        if (leftWingman == null)
        {
            return;
        }
        
        leftWingman.AddPowerLevel(powerLevelWingmanLeft2v2);
    }

    void InitCarryOnItemWingmanRight2v2(int powerLevelWingmanRight2v2)
    {
        if (rightWingman == null)
        {
            return;
        }
        
        rightWingman.AddPowerLevel(powerLevelWingmanRight2v2);
    }

    void InitCarryOnItemWing2v2(int powerLevelWing2v2)
    {
        if (wing == null)
        {
            return;
        }
        
        wing.AddPowerLevel(powerLevelWing2v2);
    }

    #endregion
}
