// Stand-ins for two outside assets that are not rebuilt here: the Exploder asset's singleton (hides
// the object and logs it; the fragments are rendering) and the ad service's UIData (prints that an ad
// would show, shows nothing).
using UnityEngine;

namespace Exploder.Utils
{
    public class ExploderSingleton
    {
        public static ExploderSingleton Instance = new ExploderSingleton();
        public void ExplodeObject(GameObject obj)
        {
            obj.SetActive(false);
            Debug.Log("Exploder: " + obj.name + " explodes");
        }
    }
}

public class UIData
{
    public static UIData _Instance = new UIData();
    public void ShowAd() => Debug.Log("[ad] an ad would show here");
}
