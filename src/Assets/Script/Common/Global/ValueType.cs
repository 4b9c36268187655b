//----------------------------------------------------------------------------------------------------
// the ids and plain values the game compares with
//----------------------------------------------------------------------------------------------------
public class ValueType
{
    public class ID
    {
        public const ulong eid_0001 = 1;
        public const ulong eid_0002 = 2;
        public const ulong eid_0003 = 3;
        public const ulong eid_0004 = 4;
        public const ulong eid_0005 = 5;
        public const ulong eid_0006 = 6;
        public const ulong eid_0007 = 7;
        public const ulong eid_0019 = 19;
        public const ulong eid_0020 = 20;
    }

    public class Status
    {
        public const ulong zero = 0;
        public const ulong one = 1;
    }
}

// the kind of stage being played
public enum StageType
{
    normal,
    boss,
}

// the effects the actions name
public class EffectType
{
    public const ulong StartRed = 3007;
}

// what a mission counts
public enum eGoalType
{
    monsterkill = 1,
    monsterdestory,
    score,
    gold,
    actionskill,
    itemdestory,
    resurrection,
}
