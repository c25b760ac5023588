/*
 * Runs a timed free-coin gift from two values kept in Archive: how many gifts have been opened and
 * when the last one was opened, as an invariant-culture string. The wait before the next gift
 * grows with that count. OpenGift rolls a value, raises the count and stamps the current time.
 */
using UnityEngine;
using System;
using System.Globalization;

public static class FreeGift
{

    /// <summary>
    /// Wait indexed by gifts already taken: 10 min for the first gift, then 30 min, 1 h and 2 h,
    /// then 12 h for the fifth and every later gift.
    /// </summary>
    public static TimeSpan[] TimeLengthPrefab = new TimeSpan[]
    {
        new TimeSpan(0,10,0),
        new TimeSpan(0,30,0),
        new TimeSpan(1,0,0),
        new TimeSpan(2,0,0),
        new TimeSpan(12,0,0),

    };

    public static TimeSpan TimeLengthFromLastGiftGet {
        get {
            // Local time minus the parsed stamp; Parse throws if LastFreeGiftGetTime is not a
            // readable date.
            return DateTime.Now - DateTime.Parse(Archive.LastFreeGiftGetTime, CultureInfo.InvariantCulture);
        }
    }

    public static TimeSpan LeftTimeToNextGift {
        get {
            // Count is clamped to index 4. The result goes negative once the wait has passed, e.g.
            // count 7 gives 12 h minus 13 h elapsed = -1 h.
            return TimeLengthPrefab[Mathf.Min(4, Archive.FreeGiftGetCount)] - TimeLengthFromLastGiftGet;
        }
    }

    public static float CurntGiftValue {
        get {
            float giftValue = 0f;
            switch (Archive.FreeGiftGetCount)
            {
                case 0:
                    // The integer Range excludes its maximum, so the first gift is 200 to 299.
                    giftValue = 200 + UnityEngine.Random.Range(0, 100);
                    break;

                case 1:
                    giftValue = 250 + UnityEngine.Random.Range(0, 100);
                    break;

                case 2:
                    giftValue = 300 + UnityEngine.Random.Range(0, 100);
                    break;

                case 3:
                    giftValue = 350 + UnityEngine.Random.Range(0, 100);
                    break;

                case 4:
                    giftValue = 400 + UnityEngine.Random.Range(0, 100);
                    break;

                default:
                    // Counts above 4 (and negative counts) roll 200 to 499.
                    giftValue = 200 + UnityEngine.Random.Range(0, 300);
                    break;
            }
            return giftValue;
        }
    }

    public static float OpenGift() {
        // The value is rolled again on every read, so it may differ from one shown earlier. It is
        // taken before the count increments, so it uses the current tier.
        float count = CurntGiftValue;
        Archive.FreeGiftGetCount++;
        Archive.LastFreeGiftGetTime = DateTime.Now.ToString(CultureInfo.InvariantCulture);
        return count;
    }

}
