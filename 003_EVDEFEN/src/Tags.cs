/*
 * Holds the tag names as string constants, so code can refer to tags through these members instead
 * of typing string literals. Every constant's value equals its name, except that the first group
 * drops a leading underscore. Tags are compared as exact strings, so each value must match a tag
 * defined in the project, including case.
 */
using UnityEngine;


/// <summary>
/// The class has only const members. C# copies const values into the code that uses them, so
/// changing a value needs that code to be recompiled.
/// </summary>
public abstract class Tags
{
    /// <summary>
    /// The underscore-prefixed group holds Unity's default tags, kept apart from the game's own
    /// tags below. Unity strips objects tagged EditorOnly from player builds.
    /// </summary>
    public const string _Respawn = "Respawn";
    public const string _Finish = "Finish";
    public const string _EditorOnly = "EditorOnly";
    public const string _MainCamera = "MainCamera";
    public const string _Player = "Player";
    public const string _GameController = "GameController";

    /// <summary>
    /// The project tags below are in case-insensitive alphabetical order, so a new tag belongs in
    /// its sorted place.
    /// </summary>
    public const string ActivatBoss01 = "ActivatBoss01";
    public const string AmmoBox = "AmmoBox";
    public const string Armour01 = "Armour01";
    public const string BlastedRandomGenerator = "BlastedRandomGenerator";
    public const string BlastedRandomSilo = "BlastedRandomSilo";
    public const string BossBullet = "BossBullet";
    public const string BossInfo01 = "BossInfo01";
    public const string Brick = "Brick";
    public const string Bullet = "Bullet";
    /// <summary>
    /// Bullet and Bullet2 are different strings and therefore different tags, and the same holds
    /// for other near-identical names in this list.
    /// </summary>
    public const string Bullet2 = "Bullet2";
    public const string Camera = "Camera";
    public const string Canon = "Canon";
    public const string Car = "Car";
    public const string ChallengeEnemy01 = "ChallengeEnemy01";
    public const string ChallengeEnemy02 = "ChallengeEnemy02";
    public const string ChallengeEnemy03 = "ChallengeEnemy03";
    public const string ChallengeEnemy04 = "ChallengeEnemy04";
    public const string ChallengeEnemyTr = "ChallengeEnemyTr";
    public const string ChallengeProcessorCentral = "ChallengeProcessorCentral";
    public const string ChallengeProcessorSupply = "ChallengeProcessorSupply";
    /// <summary>
    /// Some values begin in lower case, such as "codeKey", "floor" and "waypoint", and the matching
    /// tags in the editor must use the same case.
    /// </summary>
    public const string codeKey = "codeKey";
    public const string CoreD = "CoreD";
    public const string DeadTurret = "DeadTurret";
    public const string Detonator = "Detonator";
    public const string Door = "Door";
    public const string DoorLevel03 = "DoorLevel03";
    public const string Elevator = "Elevator";
    public const string Enemy = "Enemy";
    public const string EnemyBullet = "EnemyBullet";
    public const string enemyTurret = "enemyTurret";
    public const string FireJoystick = "FireJoystick";
    public const string FireJoystickPlaceholder = "FireJoystickPlaceholder";
    public const string floor = "floor";
    public const string floorStructure = "floorStructure";
    public const string GameAnalytics = "GameAnalytics";
    public const string Generator = "Generator";
    public const string Generator01 = "Generator01";
    public const string GunSelectedMiniGun = "GunSelectedMiniGun";
    public const string GunUpgradeGuide = "GunUpgradeGuide";
    public const string HealthBox = "HealthBox";
    public const string HealthBullet = "HealthBullet";
    public const string HumanoidBossHand = "HumanoidBossHand";
    public const string LaserBeamer = "LaserBeamer";
    public const string laserEquipped = "laserEquipped";
    public const string laserEquippedBeam = "laserEquippedBeam";
    public const string LeftJoystick = "LeftJoystick";
    public const string LevelEnd = "LevelEnd";
    public const string LevelStart = "LevelStart";
    public const string LoadBoss = "LoadBoss";
    public const string LoadBossMech = "LoadBossMech";
    public const string LoadBossMech01 = "LoadBossMech01";
    public const string LoadBossMech02 = "LoadBossMech02";
    /// <summary>
    /// LoadBossMech2 and LoadBossMech02 are separate tags, and each one matches only its own
    /// string.
    /// </summary>
    public const string LoadBossMech2 = "LoadBossMech2";
    public const string LoadDome = "LoadDome";
    public const string LoadMainWalls00 = "LoadMainWalls00";
    public const string LoadMainWalls02 = "LoadMainWalls02";
    public const string LoadMech01 = "LoadMech01";
    public const string LoadMech02 = "LoadMech02";
    public const string LoadMech03 = "LoadMech03";
    public const string LoadNavMeshAgents01 = "LoadNavMeshAgents01";
    public const string LoadNavMeshAgents02 = "LoadNavMeshAgents02";
    public const string LoadNavMeshAgents03 = "LoadNavMeshAgents03";
    public const string LoadNavMeshAgents04 = "LoadNavMeshAgents04";
    public const string LoadObjects00 = "LoadObjects00";
    public const string LoadObjects00Level2 = "LoadObjects00Level2";
    public const string LoadObjects01 = "LoadObjects01";
    public const string LoadObjects01Level2 = "LoadObjects01Level2";
    public const string LoadObjects02 = "LoadObjects02";
    public const string LoadObjects02Level2 = "LoadObjects02Level2";
    public const string LoadObjects03 = "LoadObjects03";
    public const string LoadObjects03Level2 = "LoadObjects03Level2";
    public const string LoadObjects04Level2 = "LoadObjects04Level2";
    public const string LoadSubStructures = "LoadSubStructures";
    public const string LoadSubStructures00 = "LoadSubStructures00";
    public const string LoadSubStructures01 = "LoadSubStructures01";
    public const string LoadTacticalAI = "LoadTacticalAI";
    public const string MemoryFragment = "MemoryFragment";
    public const string MiniGun = "MiniGun";
    public const string MiniGunBullet = "MiniGunBullet";
    public const string Missile = "Missile";
    public const string MissionInfo01 = "MissionInfo01";
    public const string MissionTextCollider = "MissionTextCollider";
    public const string MoveJoystick = "MoveJoystick";
    public const string MoveJoystickPlaceholder = "MoveJoystickPlaceholder";
    public const string MPx3 = "MPx3";
    public const string OpenDoor = "OpenDoor";
    public const string Orb = "Orb";
    public const string PatrolCar = "PatrolCar";
    public const string Plasma01 = "Plasma01";
    public const string PlasmaHit = "PlasmaHit";
    public const string ProcessorDisplay01 = "ProcessorDisplay01";
    public const string ProcessorDisplay02 = "ProcessorDisplay02";
    public const string ProcessorDisplay03 = "ProcessorDisplay03";
    public const string ProcessorDisplay04 = "ProcessorDisplay04";
    public const string Radar = "Radar";
    public const string radarEquipped = "radarEquipped";
    public const string RadarItem = "RadarItem";
    public const string RailGunBullet = "RailGunBullet";
    public const string RandomGenerator = "RandomGenerator";
    public const string RandomSilo = "RandomSilo";
    public const string RotatingPipesGameOver = "RotatingPipesGameOver";
    public const string ScrapBox = "ScrapBox";
    public const string ScrapElectrical = "ScrapElectrical";
    public const string ScrapMechanical = "ScrapMechanical";
    public const string SilentMech01 = "SilentMech01";
    public const string SilentMech02 = "SilentMech02";
    public const string SilentMech03 = "SilentMech03";
    public const string Slide = "Slide";
    public const string SoundColliderDoor = "SoundColliderDoor";
    public const string SoundColliderElevator = "SoundColliderElevator";
    public const string StickyBullet = "StickyBullet";
    public const string TeleporterFrom = "TeleporterFrom";
    public const string TeleporterStartFrom = "TeleporterStartFrom";
    public const string TFTrigger = "TFTrigger";
    public const string TurretActivationCollider = "TurretActivationCollider";
    public const string UnLoadDome = "UnLoadDome";
    public const string UnLoadHiddenObjects = "UnLoadHiddenObjects";
    public const string UnLoadMainWalls00 = "UnLoadMainWalls00";
    public const string UnLoadObject01 = "UnLoadObject01";
    public const string UnLoadObject02 = "UnLoadObject02";
    public const string UnLoadObject03 = "UnLoadObject03";
    /// <summary>
    /// Here "UnLoadObjects" is plural, while the three tags above use the singular "UnLoadObject".
    /// Each spelling matches only its own tag.
    /// </summary>
    public const string UnLoadObjects00Level2 = "UnLoadObjects00Level2";
    public const string UnLoadSubStructures = "UnLoadSubStructures";
    public const string Wall = "Wall";
    public const string waypoint = "waypoint";

}
