/*
 * Casts a ScriptableObject to T, returning null when it isn't a T.
 */
using UnityEngine;

namespace UConfig
{
    public static class UConfigHelper  {

	    public static T GetObjectWithUConfig<T>(ScriptableObject script) where T : ScriptableObject{
            return script as T;
        }
	}
}
