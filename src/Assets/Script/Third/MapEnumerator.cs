using System.Collections.Generic;

//----------------------------------------------------------------------------------------------------
// lets foreach walk a rennotia.Map's enumerator (E_GameColliderMgr: foreach over map.enumerator)
//----------------------------------------------------------------------------------------------------
public static class MapEnumerator
{
    public static Dictionary<K, T>.Enumerator GetEnumerator<K, T>(this Dictionary<K, T>.Enumerator _enumerator) { return _enumerator; }
}
