/*
 * Destroys its GameObject on Awake when Archive says the share coins were already claimed.
 */
using UnityEngine;

public class FirstShareCoins : MonoBehaviour
{
    void Awake()
    {
        if (Archive.HasGetShareCoins)
            Destroy(gameObject);
    }
}
