-- The static database of the game: one table a staticData class, one TEXT column a field (SqliteProperty).
-- The shipped file StreamingAssets/staticdata.db is the gzip of the SQLite file this makes (command in the README).

CREATE TABLE Config (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT, "value" TEXT);
CREATE TABLE UnitType (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT, "name" TEXT, "desc" TEXT);
CREATE TABLE MonsterType (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT, "skinIdx" TEXT, "resourceIdx" TEXT);
CREATE TABLE FiringType (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT);
CREATE TABLE PositionType (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT);
CREATE TABLE BlowType (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT);
CREATE TABLE StartPositionType (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT);
CREATE TABLE PatternType (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT);
CREATE TABLE Units (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT, "typeIdx" TEXT, "positionType" TEXT, "gunsIdx" TEXT, "moveSpeed" TEXT, "attackSpeed" TEXT, "attackPower" TEXT, "skillGunsIdx" TEXT, "skillCount" TEXT, "skillTime" TEXT, "health" TEXT, "cost" TEXT, "cash" TEXT, "desc" TEXT);
CREATE TABLE Monsters (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT, "typeIdx" TEXT, "positionType" TEXT, "gunsIdx" TEXT, "moveDownSpeed" TEXT, "moveSideSpeed" TEXT, "attackSpeed" TEXT, "attackPower" TEXT, "damageKnockback" TEXT, "health" TEXT, "point" TEXT, "lifeCount" TEXT, "size" TEXT, "colors" TEXT, "desc" TEXT);
CREATE TABLE MonsterGroup (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT, "monstersIdx" TEXT, "patternTypeIdx" TEXT, "startPositionTypeIdx" TEXT, "startPositionOffset" TEXT, "createTime" TEXT);
CREATE TABLE Stages (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT, "bossMonsterGroupIdx" TEXT, "bossCallPoint" TEXT);
CREATE TABLE StageMonsterGroup (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT, "monsterGroupIdx" TEXT, "startTime" TEXT, "createTime" TEXT, "createPoint" TEXT, "allKilledBonusPoint" TEXT);
CREATE TABLE GuidedMissileType (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT);
CREATE TABLE Firings (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT, "firingTypeIdx" TEXT, "blowTypeIdx" TEXT, "guidedMissileTypeIdx" TEXT, "createTime" TEXT, "xSpeed" TEXT, "ySpeed" TEXT, "rate" TEXT, "size" TEXT, "dirRotation" TEXT, "colors" TEXT);
CREATE TABLE Guns (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT, "typeIdx" TEXT, "leftTopFiringTypeIdx" TEXT, "topFiringTypeIdx" TEXT, "rightTopFiringTypeIdx" TEXT, "leftFiringTypeIdx" TEXT, "centerFiringTypeIdx" TEXT, "rightFiringTypeIdx" TEXT, "leftBottomFiringTypeIdx" TEXT, "bottomFiringTypeIdx" TEXT, "rightBottomFiringTypeIdx" TEXT);
CREATE TABLE MonsterGunPoint (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT, "topLeft" TEXT, "top" TEXT, "topRight" TEXT, "left" TEXT, "center" TEXT, "right" TEXT, "bottomLeft" TEXT, "bottom" TEXT, "bottomRight" TEXT);
CREATE TABLE UnitCollider (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT, "center" TEXT, "size" TEXT);
CREATE TABLE MonsterCollider (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT, "center" TEXT, "size" TEXT);
CREATE TABLE FiringCollider (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT, "center" TEXT, "size" TEXT);
CREATE TABLE ObjectCollider (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT, "center" TEXT, "size" TEXT);
CREATE TABLE ItemType (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT);
CREATE TABLE Items (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT, "typeIdx" TEXT, "duration" TEXT, "boxObjectIdx" TEXT, "value1" TEXT, "value2" TEXT, "value3" TEXT);
CREATE TABLE Objects (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT, "typeIdx" TEXT, "positionType" TEXT, "destructionTypeIdx" TEXT, "itemsIdx" TEXT, "probability" TEXT, "health" TEXT);
CREATE TABLE DestructionType (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT);
CREATE TABLE ObjectType (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT, "skinIdx" TEXT, "resourceIdx" TEXT);
CREATE TABLE TextTranslation (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT, "value" TEXT);
CREATE TABLE cashShop (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT, "productid" TEXT, "krw" TEXT, "usd" TEXT, "name" TEXT, "value1" TEXT, "value2" TEXT, "value3" TEXT, "value4" TEXT, "desc" TEXT);
CREATE TABLE advertisingItem (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT, "coolTime" TEXT, "value1" TEXT, "value2" TEXT, "value3" TEXT, "value4" TEXT, "icon" TEXT, "desc" TEXT);
CREATE TABLE BossStages (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT, "bossMonsterGroupIdx" TEXT, "value1" TEXT, "value2" TEXT, "value3" TEXT, "value4" TEXT, "bossCallPoint" TEXT, "name" TEXT, "desc" TEXT);
CREATE TABLE FiringUpgrade (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT, "defalut" TEXT, "value1" TEXT, "value2" TEXT, "value3" TEXT, "value4" TEXT, "name" TEXT, "desc" TEXT);
CREATE TABLE MissionType (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT, "desc" TEXT);
CREATE TABLE Missions (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT, "typeIdx" TEXT, "goalIdx" TEXT, "goalTypeIdx" TEXT, "grade" TEXT, "reward" TEXT, "value1" TEXT, "value2" TEXT, "targets" TEXT, "icon" TEXT, "desc" TEXT, "announcement" TEXT);
CREATE TABLE MissionGoalType (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT, "desc" TEXT);
CREATE TABLE CooltimeItem (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT, "coolTime" TEXT, "value1" TEXT, "value2" TEXT, "value3" TEXT, "value4" TEXT, "name" TEXT, "desc" TEXT);
CREATE TABLE MissionGoal (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT, "desc" TEXT);
CREATE TABLE linksite (primaryid INTEGER PRIMARY KEY AUTOINCREMENT, "idx" TEXT, "itunesStore" TEXT, "googleStore" TEXT, "desc" TEXT);

-- Config
INSERT INTO Config ("idx", "value") VALUES ('1', '1');
INSERT INTO Config ("idx", "value") VALUES ('2', '10');
INSERT INTO Config ("idx", "value") VALUES ('3', '5');
INSERT INTO Config ("idx", "value") VALUES ('4', '1');
INSERT INTO Config ("idx", "value") VALUES ('5', '100');
INSERT INTO Config ("idx", "value") VALUES ('6', '100');
INSERT INTO Config ("idx", "value") VALUES ('7', '1');
INSERT INTO Config ("idx", "value") VALUES ('8', '1.1');
INSERT INTO Config ("idx", "value") VALUES ('9', '1.05');
INSERT INTO Config ("idx", "value") VALUES ('10', '30');
INSERT INTO Config ("idx", "value") VALUES ('11', '20');
INSERT INTO Config ("idx", "value") VALUES ('12', '10');
INSERT INTO Config ("idx", "value") VALUES ('13', '5');
INSERT INTO Config ("idx", "value") VALUES ('14', '100');
INSERT INTO Config ("idx", "value") VALUES ('15', 'https://www.facebook.com/dorvolio');
INSERT INTO Config ("idx", "value") VALUES ('16', '60');
INSERT INTO Config ("idx", "value") VALUES ('17', '3');
INSERT INTO Config ("idx", "value") VALUES ('18', '30');
INSERT INTO Config ("idx", "value") VALUES ('19', '10');
INSERT INTO Config ("idx", "value") VALUES ('20', '0.5');
INSERT INTO Config ("idx", "value") VALUES ('21', '12');
INSERT INTO Config ("idx", "value") VALUES ('22', '0.5');

-- UnitType
INSERT INTO UnitType ("idx", "name", "desc") VALUES ('1', 'Hunter 1', 'hunter 1');
INSERT INTO UnitType ("idx", "name", "desc") VALUES ('2', 'Hunter 2', 'hunter 2');
INSERT INTO UnitType ("idx", "name", "desc") VALUES ('3', 'Hunter 3', 'hunter 3');
INSERT INTO UnitType ("idx", "name", "desc") VALUES ('4', 'Hunter 4', 'hunter 4');

-- Units
INSERT INTO Units ("idx", "typeIdx", "positionType", "gunsIdx", "moveSpeed", "attackSpeed", "attackPower", "skillGunsIdx", "skillCount", "skillTime", "health", "cost", "cash", "desc") VALUES ('1', '1', '1', '1', '5', '1', '1.0', '5', '3', '5', '3', '0', '0', 'unit 1');
INSERT INTO Units ("idx", "typeIdx", "positionType", "gunsIdx", "moveSpeed", "attackSpeed", "attackPower", "skillGunsIdx", "skillCount", "skillTime", "health", "cost", "cash", "desc") VALUES ('2', '2', '1', '1', '5', '1', '1.5', '5', '3', '5', '3', '0', '10', 'unit 2');
INSERT INTO Units ("idx", "typeIdx", "positionType", "gunsIdx", "moveSpeed", "attackSpeed", "attackPower", "skillGunsIdx", "skillCount", "skillTime", "health", "cost", "cash", "desc") VALUES ('3', '3', '1', '1', '5', '1', '2.0', '5', '3', '5', '3', '0', '20', 'unit 3');
INSERT INTO Units ("idx", "typeIdx", "positionType", "gunsIdx", "moveSpeed", "attackSpeed", "attackPower", "skillGunsIdx", "skillCount", "skillTime", "health", "cost", "cash", "desc") VALUES ('4', '4', '1', '1', '5', '1', '2.5', '5', '3', '5', '3', '0', '30', 'unit 4');

-- UnitCollider
INSERT INTO UnitCollider ("idx", "center", "size") VALUES ('1', '0:0.5:0', '1:1:0');
INSERT INTO UnitCollider ("idx", "center", "size") VALUES ('2', '0:0.5:0', '1:1:0');
INSERT INTO UnitCollider ("idx", "center", "size") VALUES ('3', '0:0.5:0', '1:1:0');
INSERT INTO UnitCollider ("idx", "center", "size") VALUES ('4', '0:0.5:0', '1:1:0');

-- FiringType
INSERT INTO FiringType ("idx") VALUES ('1');
INSERT INTO FiringType ("idx") VALUES ('2');
INSERT INTO FiringType ("idx") VALUES ('3');

-- BlowType
INSERT INTO BlowType ("idx") VALUES ('1');

-- GuidedMissileType
INSERT INTO GuidedMissileType ("idx") VALUES ('1');
INSERT INTO GuidedMissileType ("idx") VALUES ('2');

-- FiringCollider
INSERT INTO FiringCollider ("idx", "center", "size") VALUES ('1', '0:0:0', '0.3:0.3:0');
INSERT INTO FiringCollider ("idx", "center", "size") VALUES ('2', '0:0:0', '0.3:0.3:0');
INSERT INTO FiringCollider ("idx", "center", "size") VALUES ('3', '0:0:0', '0.4:0.4:0');

-- Firings
INSERT INTO Firings ("idx", "firingTypeIdx", "blowTypeIdx", "guidedMissileTypeIdx", "createTime", "xSpeed", "ySpeed", "rate", "size", "dirRotation", "colors") VALUES ('1', '1', '1', '1', '0.3', '0', '12', '1', '1', '0:0:0', '1:1:1');
INSERT INTO Firings ("idx", "firingTypeIdx", "blowTypeIdx", "guidedMissileTypeIdx", "createTime", "xSpeed", "ySpeed", "rate", "size", "dirRotation", "colors") VALUES ('2', '2', '1', '1', '2', '0', '5', '1', '1', '0:0:0', '1:0.5:0.5');
INSERT INTO Firings ("idx", "firingTypeIdx", "blowTypeIdx", "guidedMissileTypeIdx", "createTime", "xSpeed", "ySpeed", "rate", "size", "dirRotation", "colors") VALUES ('3', '3', '1', '2', '0.5', '0', '10', '2', '1', '0:0:0', '1:1:0');

-- Guns
INSERT INTO Guns ("idx", "typeIdx", "leftTopFiringTypeIdx", "topFiringTypeIdx", "rightTopFiringTypeIdx", "leftFiringTypeIdx", "centerFiringTypeIdx", "rightFiringTypeIdx", "leftBottomFiringTypeIdx", "bottomFiringTypeIdx", "rightBottomFiringTypeIdx") VALUES ('1', '1', '0', '0', '0', '0', '1', '0', '0', '0', '0');
INSERT INTO Guns ("idx", "typeIdx", "leftTopFiringTypeIdx", "topFiringTypeIdx", "rightTopFiringTypeIdx", "leftFiringTypeIdx", "centerFiringTypeIdx", "rightFiringTypeIdx", "leftBottomFiringTypeIdx", "bottomFiringTypeIdx", "rightBottomFiringTypeIdx") VALUES ('2', '1', '1', '0', '1', '0', '0', '0', '0', '0', '0');
INSERT INTO Guns ("idx", "typeIdx", "leftTopFiringTypeIdx", "topFiringTypeIdx", "rightTopFiringTypeIdx", "leftFiringTypeIdx", "centerFiringTypeIdx", "rightFiringTypeIdx", "leftBottomFiringTypeIdx", "bottomFiringTypeIdx", "rightBottomFiringTypeIdx") VALUES ('3', '1', '1', '1', '1', '0', '0', '0', '0', '0', '0');
INSERT INTO Guns ("idx", "typeIdx", "leftTopFiringTypeIdx", "topFiringTypeIdx", "rightTopFiringTypeIdx", "leftFiringTypeIdx", "centerFiringTypeIdx", "rightFiringTypeIdx", "leftBottomFiringTypeIdx", "bottomFiringTypeIdx", "rightBottomFiringTypeIdx") VALUES ('4', '1', '1', '1', '1', '1', '0', '1', '0', '0', '0');
INSERT INTO Guns ("idx", "typeIdx", "leftTopFiringTypeIdx", "topFiringTypeIdx", "rightTopFiringTypeIdx", "leftFiringTypeIdx", "centerFiringTypeIdx", "rightFiringTypeIdx", "leftBottomFiringTypeIdx", "bottomFiringTypeIdx", "rightBottomFiringTypeIdx") VALUES ('5', '1', '0', '3', '0', '0', '0', '0', '0', '0', '0');
INSERT INTO Guns ("idx", "typeIdx", "leftTopFiringTypeIdx", "topFiringTypeIdx", "rightTopFiringTypeIdx", "leftFiringTypeIdx", "centerFiringTypeIdx", "rightFiringTypeIdx", "leftBottomFiringTypeIdx", "bottomFiringTypeIdx", "rightBottomFiringTypeIdx") VALUES ('6', '2', '0', '0', '0', '0', '0', '0', '0', '2', '0');

-- MonsterType
INSERT INTO MonsterType ("idx", "skinIdx", "resourceIdx") VALUES ('1', '1', '1');
INSERT INTO MonsterType ("idx", "skinIdx", "resourceIdx") VALUES ('2', '1', '2');
INSERT INTO MonsterType ("idx", "skinIdx", "resourceIdx") VALUES ('3', '1', '3');
INSERT INTO MonsterType ("idx", "skinIdx", "resourceIdx") VALUES ('4', '1', '4');
INSERT INTO MonsterType ("idx", "skinIdx", "resourceIdx") VALUES ('5', '1', '5');
INSERT INTO MonsterType ("idx", "skinIdx", "resourceIdx") VALUES ('6', '1', '6');
INSERT INTO MonsterType ("idx", "skinIdx", "resourceIdx") VALUES ('7', '1', '7');

-- PositionType
INSERT INTO PositionType ("idx") VALUES ('1');
INSERT INTO PositionType ("idx") VALUES ('2');

-- StartPositionType
INSERT INTO StartPositionType ("idx") VALUES ('1');
INSERT INTO StartPositionType ("idx") VALUES ('2');
INSERT INTO StartPositionType ("idx") VALUES ('3');
INSERT INTO StartPositionType ("idx") VALUES ('4');
INSERT INTO StartPositionType ("idx") VALUES ('5');
INSERT INTO StartPositionType ("idx") VALUES ('6');
INSERT INTO StartPositionType ("idx") VALUES ('7');
INSERT INTO StartPositionType ("idx") VALUES ('8');

-- PatternType
INSERT INTO PatternType ("idx") VALUES ('1');

-- MonsterCollider
INSERT INTO MonsterCollider ("idx", "center", "size") VALUES ('1', '0:0.5:0', '1.6:1.6:0');
INSERT INTO MonsterCollider ("idx", "center", "size") VALUES ('2', '0:0.5:0', '1.6:1.6:0');
INSERT INTO MonsterCollider ("idx", "center", "size") VALUES ('3', '0:0.5:0', '1.6:1.6:0');
INSERT INTO MonsterCollider ("idx", "center", "size") VALUES ('4', '0:1:0', '2.4:2.4:0');
INSERT INTO MonsterCollider ("idx", "center", "size") VALUES ('5', '0:0.5:0', '1.6:1.6:0');
INSERT INTO MonsterCollider ("idx", "center", "size") VALUES ('6', '0:0.5:0', '1.6:1.6:0');
INSERT INTO MonsterCollider ("idx", "center", "size") VALUES ('7', '0:0.5:0', '1.6:1.6:0');

-- MonsterGunPoint
INSERT INTO MonsterGunPoint ("idx", "topLeft", "top", "topRight", "left", "center", "right", "bottomLeft", "bottom", "bottomRight") VALUES ('1', 'none', 'none', 'none', 'none', 'none', 'none', 'none', '0:-0.5:0', 'none');
INSERT INTO MonsterGunPoint ("idx", "topLeft", "top", "topRight", "left", "center", "right", "bottomLeft", "bottom", "bottomRight") VALUES ('2', 'none', 'none', 'none', 'none', 'none', 'none', 'none', '0:-0.5:0', 'none');
INSERT INTO MonsterGunPoint ("idx", "topLeft", "top", "topRight", "left", "center", "right", "bottomLeft", "bottom", "bottomRight") VALUES ('3', 'none', 'none', 'none', 'none', 'none', 'none', 'none', '0:-0.5:0', 'none');
INSERT INTO MonsterGunPoint ("idx", "topLeft", "top", "topRight", "left", "center", "right", "bottomLeft", "bottom", "bottomRight") VALUES ('4', 'none', 'none', 'none', 'none', 'none', 'none', 'none', '0:-0.5:0', 'none');
INSERT INTO MonsterGunPoint ("idx", "topLeft", "top", "topRight", "left", "center", "right", "bottomLeft", "bottom", "bottomRight") VALUES ('5', 'none', 'none', 'none', 'none', 'none', 'none', 'none', '0:-0.5:0', 'none');
INSERT INTO MonsterGunPoint ("idx", "topLeft", "top", "topRight", "left", "center", "right", "bottomLeft", "bottom", "bottomRight") VALUES ('6', 'none', 'none', 'none', 'none', 'none', 'none', 'none', '0:-0.5:0', 'none');
INSERT INTO MonsterGunPoint ("idx", "topLeft", "top", "topRight", "left", "center", "right", "bottomLeft", "bottom", "bottomRight") VALUES ('7', 'none', 'none', 'none', 'none', 'none', 'none', 'none', '0:-0.5:0', 'none');

-- Monsters
INSERT INTO Monsters ("idx", "typeIdx", "positionType", "gunsIdx", "moveDownSpeed", "moveSideSpeed", "attackSpeed", "attackPower", "damageKnockback", "health", "point", "lifeCount", "size", "colors", "desc") VALUES ('1', '1', '1', '0', '0.8', '0', '1', '1', '0', '2', '10', '1', '1:1:1', '1:1:1', 'walker');
INSERT INTO Monsters ("idx", "typeIdx", "positionType", "gunsIdx", "moveDownSpeed", "moveSideSpeed", "attackSpeed", "attackPower", "damageKnockback", "health", "point", "lifeCount", "size", "colors", "desc") VALUES ('2', '1', '1', '6', '0.8', '0', '1', '1', '0', '3', '20', '1', '1:1:1', '0.5:1:0.5', 'shooter');
INSERT INTO Monsters ("idx", "typeIdx", "positionType", "gunsIdx", "moveDownSpeed", "moveSideSpeed", "attackSpeed", "attackPower", "damageKnockback", "health", "point", "lifeCount", "size", "colors", "desc") VALUES ('3', '4', '1', '6', '0.5', '0', '1', '1', '0', '50', '200', '1', '2:2:1', '1:0.5:0.5', 'boss');

-- MonsterGroup
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1', '1', '1', '2', '-2:0:0', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1', '1', '1', '2', '0:0:0', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1', '1', '1', '2', '2:0:0', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('2', '2', '1', '8', '0:0:0', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('3', '3', '1', '2', '0:-1:0', '0');

-- Stages
INSERT INTO Stages ("idx", "bossMonsterGroupIdx", "bossCallPoint") VALUES ('1', '3', '500');
INSERT INTO Stages ("idx", "bossMonsterGroupIdx", "bossCallPoint") VALUES ('2', '3', '800');

-- StageMonsterGroup
INSERT INTO StageMonsterGroup ("idx", "monsterGroupIdx", "startTime", "createTime", "createPoint", "allKilledBonusPoint") VALUES ('1', '1', '0', '3', '0', '50');
INSERT INTO StageMonsterGroup ("idx", "monsterGroupIdx", "startTime", "createTime", "createPoint", "allKilledBonusPoint") VALUES ('1', '2', '5', '6', '0', '50');
INSERT INTO StageMonsterGroup ("idx", "monsterGroupIdx", "startTime", "createTime", "createPoint", "allKilledBonusPoint") VALUES ('2', '1', '0', '2', '0', '50');
INSERT INTO StageMonsterGroup ("idx", "monsterGroupIdx", "startTime", "createTime", "createPoint", "allKilledBonusPoint") VALUES ('2', '2', '3', '4', '0', '50');

-- ObjectType
INSERT INTO ObjectType ("idx", "skinIdx", "resourceIdx") VALUES ('1', '1', '1');
INSERT INTO ObjectType ("idx", "skinIdx", "resourceIdx") VALUES ('2', '1', '2');
INSERT INTO ObjectType ("idx", "skinIdx", "resourceIdx") VALUES ('3', '1', '3');
INSERT INTO ObjectType ("idx", "skinIdx", "resourceIdx") VALUES ('4', '1', '4');
INSERT INTO ObjectType ("idx", "skinIdx", "resourceIdx") VALUES ('5', '1', '5');
INSERT INTO ObjectType ("idx", "skinIdx", "resourceIdx") VALUES ('6', '1', '6');
INSERT INTO ObjectType ("idx", "skinIdx", "resourceIdx") VALUES ('7', '1', '7');
INSERT INTO ObjectType ("idx", "skinIdx", "resourceIdx") VALUES ('8', '1', '8');
INSERT INTO ObjectType ("idx", "skinIdx", "resourceIdx") VALUES ('9', '1', '9');

-- DestructionType
INSERT INTO DestructionType ("idx") VALUES ('1');
INSERT INTO DestructionType ("idx") VALUES ('2');
INSERT INTO DestructionType ("idx") VALUES ('3');

-- ObjectCollider
INSERT INTO ObjectCollider ("idx", "center", "size") VALUES ('1', '0:0.5:0', '1:1:0');
INSERT INTO ObjectCollider ("idx", "center", "size") VALUES ('2', '0:0.5:0', '1:1:0');
INSERT INTO ObjectCollider ("idx", "center", "size") VALUES ('3', '0:0.5:0', '1:1:0');
INSERT INTO ObjectCollider ("idx", "center", "size") VALUES ('4', '0:0.5:0', '1:1:0');
INSERT INTO ObjectCollider ("idx", "center", "size") VALUES ('5', '0:0.5:0', '1:1:0');
INSERT INTO ObjectCollider ("idx", "center", "size") VALUES ('6', '0:0.5:0', '1:1:0');
INSERT INTO ObjectCollider ("idx", "center", "size") VALUES ('7', '0:0.5:0', '1:1:0');
INSERT INTO ObjectCollider ("idx", "center", "size") VALUES ('8', '0:0.5:0', '1:1:0');
INSERT INTO ObjectCollider ("idx", "center", "size") VALUES ('9', '0:0.5:0', '1:1:0');

-- ItemType
INSERT INTO ItemType ("idx") VALUES ('1');
INSERT INTO ItemType ("idx") VALUES ('2');
INSERT INTO ItemType ("idx") VALUES ('3');
INSERT INTO ItemType ("idx") VALUES ('4');
INSERT INTO ItemType ("idx") VALUES ('5');
INSERT INTO ItemType ("idx") VALUES ('6');
INSERT INTO ItemType ("idx") VALUES ('7');
INSERT INTO ItemType ("idx") VALUES ('8');
INSERT INTO ItemType ("idx") VALUES ('9');

-- Items
INSERT INTO Items ("idx", "typeIdx", "duration", "boxObjectIdx", "value1", "value2", "value3") VALUES ('1', '1', '0', '0', '0', '0', '0');
INSERT INTO Items ("idx", "typeIdx", "duration", "boxObjectIdx", "value1", "value2", "value3") VALUES ('2', '2', '0', '0', '0', '0', '0');
INSERT INTO Items ("idx", "typeIdx", "duration", "boxObjectIdx", "value1", "value2", "value3") VALUES ('3', '3', '5', '1', '0', '0', '0');
INSERT INTO Items ("idx", "typeIdx", "duration", "boxObjectIdx", "value1", "value2", "value3") VALUES ('4', '1', '0', '0', '10', '0', '0');
INSERT INTO Items ("idx", "typeIdx", "duration", "boxObjectIdx", "value1", "value2", "value3") VALUES ('5', '1', '0', '0', '20', '0', '0');
INSERT INTO Items ("idx", "typeIdx", "duration", "boxObjectIdx", "value1", "value2", "value3") VALUES ('6', '2', '0', '0', '1', '0', '0');
INSERT INTO Items ("idx", "typeIdx", "duration", "boxObjectIdx", "value1", "value2", "value3") VALUES ('7', '4', '0', '2', '1', '0', '0');
INSERT INTO Items ("idx", "typeIdx", "duration", "boxObjectIdx", "value1", "value2", "value3") VALUES ('8', '5', '0', '3', '0.5', '0', '0');
INSERT INTO Items ("idx", "typeIdx", "duration", "boxObjectIdx", "value1", "value2", "value3") VALUES ('9', '6', '0', '3', '0.5', '0', '0');
INSERT INTO Items ("idx", "typeIdx", "duration", "boxObjectIdx", "value1", "value2", "value3") VALUES ('10', '7', '0', '2', '0', '0', '0');

-- Objects
INSERT INTO Objects ("idx", "typeIdx", "positionType", "destructionTypeIdx", "itemsIdx", "probability", "health") VALUES ('1', '1', '1', '1', '3', '60', '3');
INSERT INTO Objects ("idx", "typeIdx", "positionType", "destructionTypeIdx", "itemsIdx", "probability", "health") VALUES ('2', '2', '1', '1', '7', '30', '3');
INSERT INTO Objects ("idx", "typeIdx", "positionType", "destructionTypeIdx", "itemsIdx", "probability", "health") VALUES ('3', '3', '1', '1', '10', '10', '3');
INSERT INTO Objects ("idx", "typeIdx", "positionType", "destructionTypeIdx", "itemsIdx", "probability", "health") VALUES ('4', '4', '1', '2', '8', '40', '0');
INSERT INTO Objects ("idx", "typeIdx", "positionType", "destructionTypeIdx", "itemsIdx", "probability", "health") VALUES ('5', '5', '1', '2', '9', '40', '0');

-- TextTranslation
INSERT INTO TextTranslation ("idx", "value") VALUES ('1', 'Gold');
INSERT INTO TextTranslation ("idx", "value") VALUES ('2', 'Play time');
INSERT INTO TextTranslation ("idx", "value") VALUES ('3', 'Monsters killed');
INSERT INTO TextTranslation ("idx", "value") VALUES ('4', 'Gems');
INSERT INTO TextTranslation ("idx", "value") VALUES ('5', 'Restart');
INSERT INTO TextTranslation ("idx", "value") VALUES ('6', 'Main');
INSERT INTO TextTranslation ("idx", "value") VALUES ('7', 'Vibration');
INSERT INTO TextTranslation ("idx", "value") VALUES ('8', 'Sound');
INSERT INTO TextTranslation ("idx", "value") VALUES ('10', 'TurnUndead, made by Dorvolio. Thanks for playing!');
INSERT INTO TextTranslation ("idx", "value") VALUES ('11', 'Continue');
INSERT INTO TextTranslation ("idx", "value") VALUES ('12', 'Watch an ad for a reward');
INSERT INTO TextTranslation ("idx", "value") VALUES ('13', 'You got {0} cash!');
INSERT INTO TextTranslation ("idx", "value") VALUES ('14', 'Trade {0} cash for {1} gold?');
INSERT INTO TextTranslation ("idx", "value") VALUES ('15', 'x{0}');
INSERT INTO TextTranslation ("idx", "value") VALUES ('16', 'Watch an ad?');
INSERT INTO TextTranslation ("idx", "value") VALUES ('17', 'Check the network connection.');
INSERT INTO TextTranslation ("idx", "value") VALUES ('18', 'Level');
INSERT INTO TextTranslation ("idx", "value") VALUES ('19', 'Attack speed');
INSERT INTO TextTranslation ("idx", "value") VALUES ('20', 'Attack power');
INSERT INTO TextTranslation ("idx", "value") VALUES ('21', 'Option');
INSERT INTO TextTranslation ("idx", "value") VALUES ('22', 'Max level');
INSERT INTO TextTranslation ("idx", "value") VALUES ('23', 'Buy');
INSERT INTO TextTranslation ("idx", "value") VALUES ('24', 'Yes');
INSERT INTO TextTranslation ("idx", "value") VALUES ('25', 'No');
INSERT INTO TextTranslation ("idx", "value") VALUES ('26', 'OK');
INSERT INTO TextTranslation ("idx", "value") VALUES ('27', 'You need {0} more gold.');
INSERT INTO TextTranslation ("idx", "value") VALUES ('28', 'Level up?');
INSERT INTO TextTranslation ("idx", "value") VALUES ('29', 'Buy this unit?');
INSERT INTO TextTranslation ("idx", "value") VALUES ('30', 'Version');
INSERT INTO TextTranslation ("idx", "value") VALUES ('31', 'Ad');
INSERT INTO TextTranslation ("idx", "value") VALUES ('32', 'Result');
INSERT INTO TextTranslation ("idx", "value") VALUES ('33', 'Game start');
INSERT INTO TextTranslation ("idx", "value") VALUES ('35', 'Revive');
INSERT INTO TextTranslation ("idx", "value") VALUES ('36', 'Revive and go on?');
INSERT INTO TextTranslation ("idx", "value") VALUES ('37', 'You need {0} more cash.');
INSERT INTO TextTranslation ("idx", "value") VALUES ('38', 'Equip');
INSERT INTO TextTranslation ("idx", "value") VALUES ('39', 'Equipped');
INSERT INTO TextTranslation ("idx", "value") VALUES ('40', 'Drag to move your hunter.');
INSERT INTO TextTranslation ("idx", "value") VALUES ('41', 'Your hunter fires by itself.');
INSERT INTO TextTranslation ("idx", "value") VALUES ('42', 'Pick up items for power.');
INSERT INTO TextTranslation ("idx", "value") VALUES ('43', 'Beat the boss!');
INSERT INTO TextTranslation ("idx", "value") VALUES ('44', 'Tutorial 5');
INSERT INTO TextTranslation ("idx", "value") VALUES ('45', 'Tutorial 6');
INSERT INTO TextTranslation ("idx", "value") VALUES ('46', 'Tutorial 7');
INSERT INTO TextTranslation ("idx", "value") VALUES ('47', 'Tutorial 8');
INSERT INTO TextTranslation ("idx", "value") VALUES ('48', 'Watch an ad for cash?');
INSERT INTO TextTranslation ("idx", "value") VALUES ('49', 'Skip');
INSERT INTO TextTranslation ("idx", "value") VALUES ('50', 'Next');
INSERT INTO TextTranslation ("idx", "value") VALUES ('52', 'Stop the tutorial?');
INSERT INTO TextTranslation ("idx", "value") VALUES ('53', 'Tutorial');
INSERT INTO TextTranslation ("idx", "value") VALUES ('54', 'Credits');
INSERT INTO TextTranslation ("idx", "value") VALUES ('55', 'Done');
INSERT INTO TextTranslation ("idx", "value") VALUES ('56', 'Revive with gems?');
INSERT INTO TextTranslation ("idx", "value") VALUES ('57', 'Cloud save');
INSERT INTO TextTranslation ("idx", "value") VALUES ('58', 'Cloud load');
INSERT INTO TextTranslation ("idx", "value") VALUES ('59', 'Good luck!');
INSERT INTO TextTranslation ("idx", "value") VALUES ('60', 'Tutorial');
INSERT INTO TextTranslation ("idx", "value") VALUES ('61', 'Open the page?');
INSERT INTO TextTranslation ("idx", "value") VALUES ('62', 'Remove ads?');
INSERT INTO TextTranslation ("idx", "value") VALUES ('63', 'No ad is ready.');
INSERT INTO TextTranslation ("idx", "value") VALUES ('64', 'Sign in to Game Center?');
INSERT INTO TextTranslation ("idx", "value") VALUES ('65', 'Sign in to see the ranking?');
INSERT INTO TextTranslation ("idx", "value") VALUES ('66', 'Sign in to save?');
INSERT INTO TextTranslation ("idx", "value") VALUES ('67', 'Sign in to load?');
INSERT INTO TextTranslation ("idx", "value") VALUES ('68', 'Next ticket');
INSERT INTO TextTranslation ("idx", "value") VALUES ('69', 'Tickets');
INSERT INTO TextTranslation ("idx", "value") VALUES ('70', 'Upgrade');
INSERT INTO TextTranslation ("idx", "value") VALUES ('71', 'Buy a ticket for {0} gold?');
INSERT INTO TextTranslation ("idx", "value") VALUES ('72', 'Soulstone');
INSERT INTO TextTranslation ("idx", "value") VALUES ('73', 'Upgrade for {0} soulstone?');
INSERT INTO TextTranslation ("idx", "value") VALUES ('74', 'Upgrade for {0} soulstone?');
INSERT INTO TextTranslation ("idx", "value") VALUES ('75', 'You need {0} more soulstone.');
INSERT INTO TextTranslation ("idx", "value") VALUES ('76', 'Ticket x{0}');
INSERT INTO TextTranslation ("idx", "value") VALUES ('77', 'Gold');
INSERT INTO TextTranslation ("idx", "value") VALUES ('78', 'Kills');
INSERT INTO TextTranslation ("idx", "value") VALUES ('79', 'Gems');
INSERT INTO TextTranslation ("idx", "value") VALUES ('82', 'Left');
INSERT INTO TextTranslation ("idx", "value") VALUES ('83', 'Right');
INSERT INTO TextTranslation ("idx", "value") VALUES ('85', 'Soulstone');
INSERT INTO TextTranslation ("idx", "value") VALUES ('86', 'You need {0} tickets.');
INSERT INTO TextTranslation ("idx", "value") VALUES ('87', 'A new version {0} is out. Update now?');
INSERT INTO TextTranslation ("idx", "value") VALUES ('88', 'Visit the developer page');
INSERT INTO TextTranslation ("idx", "value") VALUES ('89', 'Visit the store page');
INSERT INTO TextTranslation ("idx", "value") VALUES ('90', 'Visit our Facebook');
INSERT INTO TextTranslation ("idx", "value") VALUES ('91', 'Cool time');
INSERT INTO TextTranslation ("idx", "value") VALUES ('92', 'Quit the game?');

-- cashShop
INSERT INTO cashShop ("idx", "productid", "krw", "usd", "name", "value1", "value2", "value3", "value4", "desc") VALUES ('1', 'com.dorvolio.turnundead.buy1', '1100', '0.99', 'Cash 10', '10', '1', '0', '0', 'cash pack 1');
INSERT INTO cashShop ("idx", "productid", "krw", "usd", "name", "value1", "value2", "value3", "value4", "desc") VALUES ('2', 'com.dorvolio.turnundead.buy2', '2200', '1.98', 'Cash 20', '20', '2', '0', '0', 'cash pack 2');
INSERT INTO cashShop ("idx", "productid", "krw", "usd", "name", "value1", "value2", "value3", "value4", "desc") VALUES ('3', 'com.dorvolio.turnundead.buy3', '3300', '2.97', 'Cash 30', '30', '3', '0', '0', 'cash pack 3');
INSERT INTO cashShop ("idx", "productid", "krw", "usd", "name", "value1", "value2", "value3", "value4", "desc") VALUES ('4', 'com.dorvolio.turnundead.buy4', '4400', '3.96', 'Cash 40', '40', '4', '0', '0', 'cash pack 4');
INSERT INTO cashShop ("idx", "productid", "krw", "usd", "name", "value1", "value2", "value3", "value4", "desc") VALUES ('5', 'com.dorvolio.turnundead.buy5', '5500', '4.95', 'Cash 50', '50', '5', '0', '0', 'cash pack 5');
INSERT INTO cashShop ("idx", "productid", "krw", "usd", "name", "value1", "value2", "value3", "value4", "desc") VALUES ('6', 'com.dorvolio.turnundead.buy6', '6600', '5.94', 'Cash 60', '60', '6', '0', '0', 'cash pack 6');
INSERT INTO cashShop ("idx", "productid", "krw", "usd", "name", "value1", "value2", "value3", "value4", "desc") VALUES ('7', 'com.dorvolio.turnundead.buy7', '7700', '6.93', 'Cash 70', '70', '7', '0', '0', 'cash pack 7');

-- advertisingItem
INSERT INTO advertisingItem ("idx", "coolTime", "value1", "value2", "value3", "value4", "icon", "desc") VALUES ('1', '600', '5', '0', '0', '0', 'box', 'present box: cash');
INSERT INTO advertisingItem ("idx", "coolTime", "value1", "value2", "value3", "value4", "icon", "desc") VALUES ('100', '300', '50', '0', '0', '0', 'box', 'game start box: gold');
INSERT INTO advertisingItem ("idx", "coolTime", "value1", "value2", "value3", "value4", "icon", "desc") VALUES ('101', '300', '1', '0', '0', '0', 'ticket', 'boss mode: ticket');

-- BossStages
INSERT INTO BossStages ("idx", "bossMonsterGroupIdx", "value1", "value2", "value3", "value4", "bossCallPoint", "name", "desc") VALUES ('1', '3', '1', '2', '0', '0', '500', 'Boss 1', 'boss 1');
INSERT INTO BossStages ("idx", "bossMonsterGroupIdx", "value1", "value2", "value3", "value4", "bossCallPoint", "name", "desc") VALUES ('2', '3', '2', '3', '0', '0', '500', 'Boss 2', 'boss 2');
INSERT INTO BossStages ("idx", "bossMonsterGroupIdx", "value1", "value2", "value3", "value4", "bossCallPoint", "name", "desc") VALUES ('3', '3', '3', '4', '0', '0', '500', 'Boss 3', 'boss 3');

-- FiringUpgrade
INSERT INTO FiringUpgrade ("idx", "defalut", "value1", "value2", "value3", "value4", "name", "desc") VALUES ('1', '10', '2', '1', '0', '0', 'Homing', 'homing missile');
INSERT INTO FiringUpgrade ("idx", "defalut", "value1", "value2", "value3", "value4", "name", "desc") VALUES ('2', '12', '2', '1', '0', '0', 'Shotgun', 'shotgun');

-- MissionType
INSERT INTO MissionType ("idx", "desc") VALUES ('1', 'kill');
INSERT INTO MissionType ("idx", "desc") VALUES ('2', 'score');

-- MissionGoalType
INSERT INTO MissionGoalType ("idx", "desc") VALUES ('1', 'count');
INSERT INTO MissionGoalType ("idx", "desc") VALUES ('2', 'total');

-- MissionGoal
INSERT INTO MissionGoal ("idx", "desc") VALUES ('1', 'goal 1');
INSERT INTO MissionGoal ("idx", "desc") VALUES ('2', 'goal 2');
INSERT INTO MissionGoal ("idx", "desc") VALUES ('3', 'goal 3');
INSERT INTO MissionGoal ("idx", "desc") VALUES ('4', 'goal 4');
INSERT INTO MissionGoal ("idx", "desc") VALUES ('5', 'goal 5');
INSERT INTO MissionGoal ("idx", "desc") VALUES ('6', 'goal 6');
INSERT INTO MissionGoal ("idx", "desc") VALUES ('7', 'goal 7');

-- Missions
INSERT INTO Missions ("idx", "typeIdx", "goalIdx", "goalTypeIdx", "grade", "reward", "value1", "value2", "targets", "icon", "desc", "announcement") VALUES ('1', '1', '1', '1', '1', '5', '10', '0', '1', '1', 'kill 10 monsters', 'Kill 10 monsters');
INSERT INTO Missions ("idx", "typeIdx", "goalIdx", "goalTypeIdx", "grade", "reward", "value1", "value2", "targets", "icon", "desc", "announcement") VALUES ('2', '2', '3', '1', '1', '5', '1000', '0', 'none', '2', 'score 1000', 'Score 1000');
INSERT INTO Missions ("idx", "typeIdx", "goalIdx", "goalTypeIdx", "grade", "reward", "value1", "value2", "targets", "icon", "desc", "announcement") VALUES ('3', '1', '4', '1', '1', '5', '100', '0', 'none', '3', 'gold 100', 'Get 100 gold');

-- CooltimeItem
INSERT INTO CooltimeItem ("idx", "coolTime", "value1", "value2", "value3", "value4", "name", "desc") VALUES ('1', '30', '0', '0', '0', '0', 'ticket', 'boss ticket');
INSERT INTO CooltimeItem ("idx", "coolTime", "value1", "value2", "value3", "value4", "name", "desc") VALUES ('2', '600', '0', '0', '0', '0', 'present box', 'present box');
INSERT INTO CooltimeItem ("idx", "coolTime", "value1", "value2", "value3", "value4", "name", "desc") VALUES ('3', '60', '0', '0', '0', '0', 'mission 1', 'mission 1');
INSERT INTO CooltimeItem ("idx", "coolTime", "value1", "value2", "value3", "value4", "name", "desc") VALUES ('4', '60', '0', '0', '0', '0', 'mission 2', 'mission 2');
INSERT INTO CooltimeItem ("idx", "coolTime", "value1", "value2", "value3", "value4", "name", "desc") VALUES ('5', '60', '0', '0', '0', '0', 'mission 3', 'mission 3');

-- linksite
INSERT INTO linksite ("idx", "itunesStore", "googleStore", "desc") VALUES ('1', 'https://apps.apple.com/developer/dorvolio', 'market://search?q=pub:dorvolio', 'developer');
INSERT INTO linksite ("idx", "itunesStore", "googleStore", "desc") VALUES ('2', 'https://apps.apple.com/app/turnundead', 'market://details?id=com.dorvolio.TurnUndead', 'store');
INSERT INTO linksite ("idx", "itunesStore", "googleStore", "desc") VALUES ('3', 'https://www.facebook.com/dorvolio', 'https://www.facebook.com/dorvolio', 'facebook');
