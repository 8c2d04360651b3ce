using UnityEngine;

/// <summary>
/// Holds upgrade prices per vehicle, edited in the inspector.
/// </summary>
public class CostManager : MonoBehaviour {
    [System.Serializable]
    public class ItemCost
    {
		public int[] Upgrades;
    } ;
    public ItemCost[] ItemCostObj;

    void Awake()
    {

    }

    // Use this for initialization
	void Start () 
    {
       
	}

    /// <summary>
    /// Both indexes must be in range of the inspector arrays. The item index selects a price in
    /// that vehicle's Upgrades array.
    /// </summary>
    public int GetUpgradeItemCost(int CarID_, int UpgradeLevel_)
    {
        return ItemCostObj[CarID_].Upgrades[UpgradeLevel_];
    }


    public void SetItemsCost()
    {
    }
	
	// Update is called once per frame
	void Update () 
    {
        
	}
}
