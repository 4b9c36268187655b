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
INSERT INTO Monsters ("idx", "typeIdx", "positionType", "gunsIdx", "moveDownSpeed", "moveSideSpeed", "attackSpeed", "attackPower", "damageKnockback", "health", "point", "lifeCount", "size", "colors", "desc") VALUES ('1', '1', '1', '0', '0.8', '0', '1', '1', '0', '2', '10', '0', '1:1:1', '1:1:1', 'walker');
INSERT INTO Monsters ("idx", "typeIdx", "positionType", "gunsIdx", "moveDownSpeed", "moveSideSpeed", "attackSpeed", "attackPower", "damageKnockback", "health", "point", "lifeCount", "size", "colors", "desc") VALUES ('2', '1', '1', '6', '0.8', '0', '1', '1', '0', '3', '20', '0', '1:1:1', '0.5:1:0.5', 'shooter');
INSERT INTO Monsters ("idx", "typeIdx", "positionType", "gunsIdx", "moveDownSpeed", "moveSideSpeed", "attackSpeed", "attackPower", "damageKnockback", "health", "point", "lifeCount", "size", "colors", "desc") VALUES ('3', '4', '1', '6', '0.5', '0', '1', '1', '0', '50', '200', '0', '2:2:1', '1:0.5:0.5', 'boss');
INSERT INTO Monsters ("idx", "typeIdx", "positionType", "gunsIdx", "moveDownSpeed", "moveSideSpeed", "attackSpeed", "attackPower", "damageKnockback", "health", "point", "lifeCount", "size", "colors", "desc") VALUES ('4', '4', '1', '0', '0.2', '0', '1', '1', '0', '10', '400', '0', '2:2:1', '1:0.5:0.5', 'boss 1');
INSERT INTO Monsters ("idx", "typeIdx", "positionType", "gunsIdx", "moveDownSpeed", "moveSideSpeed", "attackSpeed", "attackPower", "damageKnockback", "health", "point", "lifeCount", "size", "colors", "desc") VALUES ('5', '4', '1', '0', '0.2', '0', '1', '1', '0', '15', '500', '0', '2:2:1', '1:0.5:0.5', 'boss 2');
INSERT INTO Monsters ("idx", "typeIdx", "positionType", "gunsIdx", "moveDownSpeed", "moveSideSpeed", "attackSpeed", "attackPower", "damageKnockback", "health", "point", "lifeCount", "size", "colors", "desc") VALUES ('6', '4', '1', '0', '0.2', '0', '1', '1', '0', '20', '600', '0', '2:2:1', '1:0.5:0.5', 'boss 3');
INSERT INTO Monsters ("idx", "typeIdx", "positionType", "gunsIdx", "moveDownSpeed", "moveSideSpeed", "attackSpeed", "attackPower", "damageKnockback", "health", "point", "lifeCount", "size", "colors", "desc") VALUES ('7', '4', '1', '0', '0.2', '0', '1', '1', '0', '25', '700', '0', '2:2:1', '1:0.5:0.5', 'boss 4');
INSERT INTO Monsters ("idx", "typeIdx", "positionType", "gunsIdx", "moveDownSpeed", "moveSideSpeed", "attackSpeed", "attackPower", "damageKnockback", "health", "point", "lifeCount", "size", "colors", "desc") VALUES ('8', '4', '1', '0', '0.2', '0', '1', '1', '0', '30', '800', '0', '2:2:1', '1:0.5:0.5', 'boss 5');
INSERT INTO Monsters ("idx", "typeIdx", "positionType", "gunsIdx", "moveDownSpeed", "moveSideSpeed", "attackSpeed", "attackPower", "damageKnockback", "health", "point", "lifeCount", "size", "colors", "desc") VALUES ('9', '4', '1', '0', '0.2', '0', '1', '1', '0', '35', '900', '0', '2:2:1', '1:0.5:0.5', 'boss 6');
INSERT INTO Monsters ("idx", "typeIdx", "positionType", "gunsIdx", "moveDownSpeed", "moveSideSpeed", "attackSpeed", "attackPower", "damageKnockback", "health", "point", "lifeCount", "size", "colors", "desc") VALUES ('10', '4', '1', '0', '0.2', '0', '1', '1', '0', '40', '1000', '0', '2:2:1', '1:0.5:0.5', 'boss 7');
INSERT INTO Monsters ("idx", "typeIdx", "positionType", "gunsIdx", "moveDownSpeed", "moveSideSpeed", "attackSpeed", "attackPower", "damageKnockback", "health", "point", "lifeCount", "size", "colors", "desc") VALUES ('11', '4', '1', '0', '0.2', '0', '1', '1', '0', '45', '1100', '0', '2:2:1', '1:0.5:0.5', 'boss 8');
INSERT INTO Monsters ("idx", "typeIdx", "positionType", "gunsIdx", "moveDownSpeed", "moveSideSpeed", "attackSpeed", "attackPower", "damageKnockback", "health", "point", "lifeCount", "size", "colors", "desc") VALUES ('12', '4', '1', '0', '0.2', '0', '1', '1', '0', '50', '1200', '0', '2:2:1', '1:0.5:0.5', 'boss 9');
INSERT INTO Monsters ("idx", "typeIdx", "positionType", "gunsIdx", "moveDownSpeed", "moveSideSpeed", "attackSpeed", "attackPower", "damageKnockback", "health", "point", "lifeCount", "size", "colors", "desc") VALUES ('13', '4', '1', '0', '0.2', '0', '1', '1', '0', '55', '1300', '0', '2:2:1', '1:0.5:0.5', 'boss 10');
INSERT INTO Monsters ("idx", "typeIdx", "positionType", "gunsIdx", "moveDownSpeed", "moveSideSpeed", "attackSpeed", "attackPower", "damageKnockback", "health", "point", "lifeCount", "size", "colors", "desc") VALUES ('14', '4', '1', '0', '0.2', '0', '1', '1', '0', '60', '1400', '0', '2:2:1', '1:0.5:0.5', 'boss 11');
INSERT INTO Monsters ("idx", "typeIdx", "positionType", "gunsIdx", "moveDownSpeed", "moveSideSpeed", "attackSpeed", "attackPower", "damageKnockback", "health", "point", "lifeCount", "size", "colors", "desc") VALUES ('15', '4', '1', '0', '0.2', '0', '1', '1', '0', '65', '1500', '0', '2:2:1', '1:0.5:0.5', 'boss 12');
INSERT INTO Monsters ("idx", "typeIdx", "positionType", "gunsIdx", "moveDownSpeed", "moveSideSpeed", "attackSpeed", "attackPower", "damageKnockback", "health", "point", "lifeCount", "size", "colors", "desc") VALUES ('16', '4', '1', '0', '0.2', '0', '1', '1', '0', '70', '1600', '0', '2:2:1', '1:0.5:0.5', 'boss 13');
INSERT INTO Monsters ("idx", "typeIdx", "positionType", "gunsIdx", "moveDownSpeed", "moveSideSpeed", "attackSpeed", "attackPower", "damageKnockback", "health", "point", "lifeCount", "size", "colors", "desc") VALUES ('17', '4', '1', '0', '0.2', '0', '1', '1', '0', '75', '1700', '0', '2:2:1', '1:0.5:0.5', 'boss 14');
INSERT INTO Monsters ("idx", "typeIdx", "positionType", "gunsIdx", "moveDownSpeed", "moveSideSpeed", "attackSpeed", "attackPower", "damageKnockback", "health", "point", "lifeCount", "size", "colors", "desc") VALUES ('18', '4', '1', '0', '0.2', '0', '1', '1', '0', '80', '1800', '0', '2:2:1', '1:0.5:0.5', 'boss 15');

-- MonsterGroup
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1', '1', '1', '2', '-2:0:0', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1', '1', '1', '2', '0:0:0', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1', '1', '1', '2', '2:0:0', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('2', '2', '1', '8', '0:0:0', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('3', '3', '1', '2', '0:-1:0', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1000', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1001', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1002', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1003', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1004', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1005', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1006', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1007', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1008', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1009', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1010', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1011', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1012', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1013', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1014', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1015', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1016', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1017', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1018', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1019', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1020', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1021', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1022', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1023', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1024', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1025', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1026', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1027', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1028', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1029', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1030', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1031', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1032', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1033', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1034', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1035', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1036', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1037', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1038', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1039', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1040', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1041', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1042', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1043', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1044', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1045', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1046', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1047', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1048', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1049', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1050', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1051', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1052', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1053', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1054', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1055', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1056', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1057', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1058', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1059', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1060', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1061', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1062', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1063', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1064', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1065', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1066', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1067', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1068', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1069', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1070', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1071', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1072', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1073', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1074', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1075', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1076', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1077', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1078', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1079', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1080', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1081', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1082', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1083', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1084', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1085', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1086', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1087', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1088', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1089', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1090', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1091', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1092', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1093', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1094', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1095', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1096', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1097', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1098', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1099', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1100', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1101', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1102', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1103', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1104', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1105', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1106', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1107', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1108', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1109', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1110', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1111', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1112', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1113', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1114', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1115', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1116', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1117', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1118', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1119', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1120', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1121', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1122', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1123', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1124', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1125', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1126', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1127', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1128', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1129', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1130', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1131', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1132', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1133', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1134', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1135', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1136', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1137', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1138', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1139', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1140', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1141', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1142', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1143', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1144', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1145', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1146', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1147', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1148', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1149', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1150', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1151', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1152', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1153', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1154', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1155', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1156', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1157', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1158', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1159', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1160', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1161', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1162', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1163', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1164', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1165', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1166', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1167', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1168', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1169', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1170', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1171', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1172', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1173', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1174', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1175', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1176', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1177', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1178', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1179', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('1180', '1', '1', '2', 'none', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('186', '4', '1', '2', '0:-1:0', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('187', '5', '1', '2', '0:-1:0', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('188', '6', '1', '2', '0:-1:0', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('189', '7', '1', '2', '0:-1:0', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('190', '8', '1', '2', '0:-1:0', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('191', '9', '1', '2', '0:-1:0', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('192', '10', '1', '2', '0:-1:0', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('193', '11', '1', '2', '0:-1:0', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('194', '12', '1', '2', '0:-1:0', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('195', '13', '1', '2', '0:-1:0', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('196', '14', '1', '2', '0:-1:0', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('197', '15', '1', '2', '0:-1:0', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('198', '16', '1', '2', '0:-1:0', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('199', '17', '1', '2', '0:-1:0', '0');
INSERT INTO MonsterGroup ("idx", "monstersIdx", "patternTypeIdx", "startPositionTypeIdx", "startPositionOffset", "createTime") VALUES ('200', '18', '1', '2', '0:-1:0', '0');

-- Stages
INSERT INTO Stages ("idx", "bossMonsterGroupIdx", "bossCallPoint") VALUES ('1', '3', '600');
INSERT INTO Stages ("idx", "bossMonsterGroupIdx", "bossCallPoint") VALUES ('2', '3', '700');
INSERT INTO Stages ("idx", "bossMonsterGroupIdx", "bossCallPoint") VALUES ('3', '3', '800');
INSERT INTO Stages ("idx", "bossMonsterGroupIdx", "bossCallPoint") VALUES ('4', '3', '900');
INSERT INTO Stages ("idx", "bossMonsterGroupIdx", "bossCallPoint") VALUES ('5', '3', '1000');
INSERT INTO Stages ("idx", "bossMonsterGroupIdx", "bossCallPoint") VALUES ('6', '3', '1100');
INSERT INTO Stages ("idx", "bossMonsterGroupIdx", "bossCallPoint") VALUES ('7', '3', '1200');
INSERT INTO Stages ("idx", "bossMonsterGroupIdx", "bossCallPoint") VALUES ('8', '3', '1300');
INSERT INTO Stages ("idx", "bossMonsterGroupIdx", "bossCallPoint") VALUES ('9', '3', '1400');
INSERT INTO Stages ("idx", "bossMonsterGroupIdx", "bossCallPoint") VALUES ('10', '3', '1500');
INSERT INTO Stages ("idx", "bossMonsterGroupIdx", "bossCallPoint") VALUES ('11', '3', '1600');
INSERT INTO Stages ("idx", "bossMonsterGroupIdx", "bossCallPoint") VALUES ('12', '3', '1700');
INSERT INTO Stages ("idx", "bossMonsterGroupIdx", "bossCallPoint") VALUES ('13', '3', '1800');
INSERT INTO Stages ("idx", "bossMonsterGroupIdx", "bossCallPoint") VALUES ('14', '3', '1900');
INSERT INTO Stages ("idx", "bossMonsterGroupIdx", "bossCallPoint") VALUES ('15', '3', '2000');
INSERT INTO Stages ("idx", "bossMonsterGroupIdx", "bossCallPoint") VALUES ('100', '186', '0');
INSERT INTO Stages ("idx", "bossMonsterGroupIdx", "bossCallPoint") VALUES ('101', '186', '0');
INSERT INTO Stages ("idx", "bossMonsterGroupIdx", "bossCallPoint") VALUES ('102', '187', '0');
INSERT INTO Stages ("idx", "bossMonsterGroupIdx", "bossCallPoint") VALUES ('103', '188', '0');
INSERT INTO Stages ("idx", "bossMonsterGroupIdx", "bossCallPoint") VALUES ('104', '189', '0');
INSERT INTO Stages ("idx", "bossMonsterGroupIdx", "bossCallPoint") VALUES ('105', '190', '0');
INSERT INTO Stages ("idx", "bossMonsterGroupIdx", "bossCallPoint") VALUES ('106', '191', '0');
INSERT INTO Stages ("idx", "bossMonsterGroupIdx", "bossCallPoint") VALUES ('107', '192', '0');
INSERT INTO Stages ("idx", "bossMonsterGroupIdx", "bossCallPoint") VALUES ('108', '193', '0');
INSERT INTO Stages ("idx", "bossMonsterGroupIdx", "bossCallPoint") VALUES ('109', '194', '0');
INSERT INTO Stages ("idx", "bossMonsterGroupIdx", "bossCallPoint") VALUES ('110', '195', '0');
INSERT INTO Stages ("idx", "bossMonsterGroupIdx", "bossCallPoint") VALUES ('111', '196', '0');
INSERT INTO Stages ("idx", "bossMonsterGroupIdx", "bossCallPoint") VALUES ('112', '197', '0');
INSERT INTO Stages ("idx", "bossMonsterGroupIdx", "bossCallPoint") VALUES ('113', '198', '0');
INSERT INTO Stages ("idx", "bossMonsterGroupIdx", "bossCallPoint") VALUES ('114', '199', '0');
INSERT INTO Stages ("idx", "bossMonsterGroupIdx", "bossCallPoint") VALUES ('115', '200', '0');

-- StageMonsterGroup
INSERT INTO StageMonsterGroup ("idx", "monsterGroupIdx", "startTime", "createTime", "createPoint", "allKilledBonusPoint") VALUES ('1', '1', '0', '3', '0', '50');
INSERT INTO StageMonsterGroup ("idx", "monsterGroupIdx", "startTime", "createTime", "createPoint", "allKilledBonusPoint") VALUES ('1', '2', '5', '6', '0', '50');
INSERT INTO StageMonsterGroup ("idx", "monsterGroupIdx", "startTime", "createTime", "createPoint", "allKilledBonusPoint") VALUES ('2', '1', '0', '3', '0', '50');
INSERT INTO StageMonsterGroup ("idx", "monsterGroupIdx", "startTime", "createTime", "createPoint", "allKilledBonusPoint") VALUES ('2', '2', '5', '6', '0', '50');
INSERT INTO StageMonsterGroup ("idx", "monsterGroupIdx", "startTime", "createTime", "createPoint", "allKilledBonusPoint") VALUES ('3', '1', '0', '3', '0', '50');
INSERT INTO StageMonsterGroup ("idx", "monsterGroupIdx", "startTime", "createTime", "createPoint", "allKilledBonusPoint") VALUES ('3', '2', '5', '6', '0', '50');
INSERT INTO StageMonsterGroup ("idx", "monsterGroupIdx", "startTime", "createTime", "createPoint", "allKilledBonusPoint") VALUES ('4', '1', '0', '3', '0', '50');
INSERT INTO StageMonsterGroup ("idx", "monsterGroupIdx", "startTime", "createTime", "createPoint", "allKilledBonusPoint") VALUES ('4', '2', '5', '6', '0', '50');
INSERT INTO StageMonsterGroup ("idx", "monsterGroupIdx", "startTime", "createTime", "createPoint", "allKilledBonusPoint") VALUES ('5', '1', '0', '3', '0', '50');
INSERT INTO StageMonsterGroup ("idx", "monsterGroupIdx", "startTime", "createTime", "createPoint", "allKilledBonusPoint") VALUES ('5', '2', '5', '6', '0', '50');
INSERT INTO StageMonsterGroup ("idx", "monsterGroupIdx", "startTime", "createTime", "createPoint", "allKilledBonusPoint") VALUES ('6', '1', '0', '3', '0', '50');
INSERT INTO StageMonsterGroup ("idx", "monsterGroupIdx", "startTime", "createTime", "createPoint", "allKilledBonusPoint") VALUES ('6', '2', '5', '6', '0', '50');
INSERT INTO StageMonsterGroup ("idx", "monsterGroupIdx", "startTime", "createTime", "createPoint", "allKilledBonusPoint") VALUES ('7', '1', '0', '3', '0', '50');
INSERT INTO StageMonsterGroup ("idx", "monsterGroupIdx", "startTime", "createTime", "createPoint", "allKilledBonusPoint") VALUES ('7', '2', '5', '6', '0', '50');
INSERT INTO StageMonsterGroup ("idx", "monsterGroupIdx", "startTime", "createTime", "createPoint", "allKilledBonusPoint") VALUES ('8', '1', '0', '3', '0', '50');
INSERT INTO StageMonsterGroup ("idx", "monsterGroupIdx", "startTime", "createTime", "createPoint", "allKilledBonusPoint") VALUES ('8', '2', '5', '6', '0', '50');
INSERT INTO StageMonsterGroup ("idx", "monsterGroupIdx", "startTime", "createTime", "createPoint", "allKilledBonusPoint") VALUES ('9', '1', '0', '3', '0', '50');
INSERT INTO StageMonsterGroup ("idx", "monsterGroupIdx", "startTime", "createTime", "createPoint", "allKilledBonusPoint") VALUES ('9', '2', '5', '6', '0', '50');
INSERT INTO StageMonsterGroup ("idx", "monsterGroupIdx", "startTime", "createTime", "createPoint", "allKilledBonusPoint") VALUES ('10', '1', '0', '3', '0', '50');
INSERT INTO StageMonsterGroup ("idx", "monsterGroupIdx", "startTime", "createTime", "createPoint", "allKilledBonusPoint") VALUES ('10', '2', '5', '6', '0', '50');
INSERT INTO StageMonsterGroup ("idx", "monsterGroupIdx", "startTime", "createTime", "createPoint", "allKilledBonusPoint") VALUES ('11', '1', '0', '3', '0', '50');
INSERT INTO StageMonsterGroup ("idx", "monsterGroupIdx", "startTime", "createTime", "createPoint", "allKilledBonusPoint") VALUES ('11', '2', '5', '6', '0', '50');
INSERT INTO StageMonsterGroup ("idx", "monsterGroupIdx", "startTime", "createTime", "createPoint", "allKilledBonusPoint") VALUES ('12', '1', '0', '3', '0', '50');
INSERT INTO StageMonsterGroup ("idx", "monsterGroupIdx", "startTime", "createTime", "createPoint", "allKilledBonusPoint") VALUES ('12', '2', '5', '6', '0', '50');
INSERT INTO StageMonsterGroup ("idx", "monsterGroupIdx", "startTime", "createTime", "createPoint", "allKilledBonusPoint") VALUES ('13', '1', '0', '3', '0', '50');
INSERT INTO StageMonsterGroup ("idx", "monsterGroupIdx", "startTime", "createTime", "createPoint", "allKilledBonusPoint") VALUES ('13', '2', '5', '6', '0', '50');
INSERT INTO StageMonsterGroup ("idx", "monsterGroupIdx", "startTime", "createTime", "createPoint", "allKilledBonusPoint") VALUES ('14', '1', '0', '3', '0', '50');
INSERT INTO StageMonsterGroup ("idx", "monsterGroupIdx", "startTime", "createTime", "createPoint", "allKilledBonusPoint") VALUES ('14', '2', '5', '6', '0', '50');
INSERT INTO StageMonsterGroup ("idx", "monsterGroupIdx", "startTime", "createTime", "createPoint", "allKilledBonusPoint") VALUES ('15', '1', '0', '3', '0', '50');
INSERT INTO StageMonsterGroup ("idx", "monsterGroupIdx", "startTime", "createTime", "createPoint", "allKilledBonusPoint") VALUES ('15', '2', '5', '6', '0', '50');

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
INSERT INTO BossStages ("idx", "bossMonsterGroupIdx", "value1", "value2", "value3", "value4", "bossCallPoint", "name", "desc") VALUES ('1', '186', '1', '1', '0', '0', '0', 'Boss 1', 'boss 1');
INSERT INTO BossStages ("idx", "bossMonsterGroupIdx", "value1", "value2", "value3", "value4", "bossCallPoint", "name", "desc") VALUES ('2', '187', '2', '1', '0', '0', '0', 'Boss 2', 'boss 2');
INSERT INTO BossStages ("idx", "bossMonsterGroupIdx", "value1", "value2", "value3", "value4", "bossCallPoint", "name", "desc") VALUES ('3', '188', '3', '1', '0', '0', '0', 'Boss 3', 'boss 3');
INSERT INTO BossStages ("idx", "bossMonsterGroupIdx", "value1", "value2", "value3", "value4", "bossCallPoint", "name", "desc") VALUES ('4', '189', '4', '1', '0', '0', '0', 'Boss 4', 'boss 4');
INSERT INTO BossStages ("idx", "bossMonsterGroupIdx", "value1", "value2", "value3", "value4", "bossCallPoint", "name", "desc") VALUES ('5', '190', '5', '1', '0', '0', '0', 'Boss 5', 'boss 5');
INSERT INTO BossStages ("idx", "bossMonsterGroupIdx", "value1", "value2", "value3", "value4", "bossCallPoint", "name", "desc") VALUES ('6', '191', '6', '2', '0', '0', '0', 'Boss 6', 'boss 6');
INSERT INTO BossStages ("idx", "bossMonsterGroupIdx", "value1", "value2", "value3", "value4", "bossCallPoint", "name", "desc") VALUES ('7', '192', '7', '2', '0', '0', '0', 'Boss 7', 'boss 7');
INSERT INTO BossStages ("idx", "bossMonsterGroupIdx", "value1", "value2", "value3", "value4", "bossCallPoint", "name", "desc") VALUES ('8', '193', '8', '2', '0', '0', '0', 'Boss 8', 'boss 8');
INSERT INTO BossStages ("idx", "bossMonsterGroupIdx", "value1", "value2", "value3", "value4", "bossCallPoint", "name", "desc") VALUES ('9', '194', '9', '2', '0', '0', '0', 'Boss 9', 'boss 9');
INSERT INTO BossStages ("idx", "bossMonsterGroupIdx", "value1", "value2", "value3", "value4", "bossCallPoint", "name", "desc") VALUES ('10', '195', '10', '2', '0', '0', '0', 'Boss 10', 'boss 10');
INSERT INTO BossStages ("idx", "bossMonsterGroupIdx", "value1", "value2", "value3", "value4", "bossCallPoint", "name", "desc") VALUES ('11', '196', '11', '3', '0', '0', '0', 'Boss 11', 'boss 11');
INSERT INTO BossStages ("idx", "bossMonsterGroupIdx", "value1", "value2", "value3", "value4", "bossCallPoint", "name", "desc") VALUES ('12', '197', '12', '3', '0', '0', '0', 'Boss 12', 'boss 12');
INSERT INTO BossStages ("idx", "bossMonsterGroupIdx", "value1", "value2", "value3", "value4", "bossCallPoint", "name", "desc") VALUES ('13', '198', '13', '3', '0', '0', '0', 'Boss 13', 'boss 13');
INSERT INTO BossStages ("idx", "bossMonsterGroupIdx", "value1", "value2", "value3", "value4", "bossCallPoint", "name", "desc") VALUES ('14', '199', '14', '3', '0', '0', '0', 'Boss 14', 'boss 14');
INSERT INTO BossStages ("idx", "bossMonsterGroupIdx", "value1", "value2", "value3", "value4", "bossCallPoint", "name", "desc") VALUES ('15', '200', '15', '3', '0', '0', '0', 'Boss 15', 'boss 15');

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
