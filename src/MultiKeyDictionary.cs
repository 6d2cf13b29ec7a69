/*
 * A dictionary of dictionaries reached by two keys. Reading an outer key through the indexer
 * creates and stores an empty inner dictionary when the key is missing, so reads never return
 * null.
 */
using System.Collections.Generic;

public class MultiKeyDictionary<T1, T2, T3> : Dictionary<T1, Dictionary<T2, T3>> {

    public new Dictionary<T2, T3> this[T1 key] {

        get {
            if (!ContainsKey(key)) {
                Add(key, new Dictionary<T2, T3>());
            }
            Dictionary<T2, T3> res;
            TryGetValue(key, out res);
            return res;
        }
    }

    public bool ContainsKey(T1 key1, T2 key2) {
        Dictionary<T2, T3> dic;
        TryGetValue(key1, out dic);
        if (dic == null) return false;
        return dic.ContainsKey(key2);
    }

}
