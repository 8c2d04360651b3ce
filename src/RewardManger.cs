/*
 * Returns reward money looked up by gang and then by difficulty, from arrays filled in the
 * inspector.
 */
using UnityEngine;

public class RewardManger : MonoBehaviour
{
    public RewardMoney[] RewaredMoneyObj;

    public int GetRewaredMoney(int GangID_, int DifficultyLevel_)
    {
        // Neither index is range-checked; a value outside either array throws
        // IndexOutOfRangeException.
        return RewaredMoneyObj[GangID_].Difficult[DifficultyLevel_];
    }

    [System.Serializable]
    public class RewardMoney
    {
        public int[] Difficult;
    }
}
