using System.Collections.Generic;
using UnityEngine.Purchasing;

/// <summary>
/// The skins as store items. Index order follows the skin names of TextCenter and the prefab arrays
/// of BulletPool; the free skin 0 has no store item.
/// </summary>
public static class SoomlaMarketTools
{
    public class BulletItem
    {
        public string ProductId;
    }

    /// <summary>
    /// The store name of each skin, after "set_" in the ids IAPDemo registers.
    /// </summary>
    private static readonly string[] BULLET_STORE_NAMES = {
        null, "rainbow", "uberman", "bat", "shield", "hammer", "invisible", "matrix",
        "aliens", "dollar", "donut", "ghosts", "girl", "hadoken", "handbag", "spell",
        "staghound", "kumamotoken", "lightsaberblue", "lightsaberred", "outman", "pacman", "punch", "snowball",
        "stick", "taichi", "poker", "gameboy", "nuke", "cameras", "fries", "hangover",
        "f1", "gins", "treasure", "alpacas", "cubecat", "doge", "football", "baskatball",
        "consolen", "consolep", "consolex", "broinblack", "ninja", "sushi", "panda", "fighters",
    };

    private static Dictionary<string, string> s_ProductIds = new Dictionary<string, string>();

    public static int BulletCount
    {
        get { return BULLET_STORE_NAMES.Length; }
    }

    /// <summary>
    /// Takes the store's products once it has initialised, so each skin finds its full id.
    /// </summary>
    public static void SetProducts(Product[] products)
    {
        foreach (Product product in products)
        {
            string id = product.definition.id;
            int set = id.LastIndexOf(".set_");
            if (set >= 0)
            {
                s_ProductIds[id.Substring(set + 5)] = id;
            }
        }
    }

    public static BulletItem GetBulletWithIndex(int index)
    {
        string id;
        string name = BULLET_STORE_NAMES[index];
        return new BulletItem { ProductId = (name != null && s_ProductIds.TryGetValue(name, out id)) ? id : string.Empty };
    }
}
