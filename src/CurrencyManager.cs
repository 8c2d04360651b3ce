using UnityEngine;

/// <summary>
/// Counts the on-screen cash and gold toward the stored balances over several frames, playing a
/// sound while they move.
/// </summary>
public class CurrencyManager : MonoBehaviour {
  
    Singleton singletonObj;
    public GameObject DollarText, GoldText;
	int DollarRelatvieSteps, GoldRelatvieSteps;
	bool isDollarValueIncrementing, isGoldValueIncrementing;
	// Use this for initialization
	void Start () {

        singletonObj = GameObject.Find("Singleton").GetComponent<Singleton>();
		
		DollarText.guiText.text = string.Empty + singletonObj.CurrentDollarValue;
		GoldText.guiText.text = string.Empty + singletonObj.CurrentGoldValue;
	}
	
	// Update is called once per frame
	void Update () {
        
        // For the Gold or Dollar values that has been changed, it is addupated at interval's either for the gui purpose
        if (singletonObj.CurrentDollarValue != singletonObj.GetDollarCurrency())
        {
			// The step size is fixed when a count starts. Cash moves in about 30 steps: a gap of
			// 900 gives a step of 30. A gap of 30 or less closes in one frame.
			int CurrentValidValue = Mathf.Abs ( (singletonObj.CurrentDollarValue - singletonObj.GetDollarCurrency()));

			if(!isDollarValueIncrementing){
				isDollarValueIncrementing = true;
				if(CurrentValidValue > 30){
					DollarRelatvieSteps = CurrentValidValue/30;
				}else{
					DollarRelatvieSteps = CurrentValidValue;
				}
			}
			int LerpValue = 0;
			// The last step is clamped to the remaining gap so the count never overshoots. A gap
			// of 95 gives 31 steps of 3, then a final step of 2.
			if (CurrentValidValue > DollarRelatvieSteps) {
				LerpValue =  DollarRelatvieSteps;
			}else{
				LerpValue = CurrentValidValue;
			}

			if (singletonObj.CurrentDollarValue <= singletonObj.GetDollarCurrency()) {
				singletonObj.CurrentDollarValue += LerpValue;;
			} else if (singletonObj.CurrentDollarValue >= singletonObj.GetDollarCurrency()) {
				singletonObj.CurrentDollarValue -= LerpValue;;
			} 
			DollarText.guiText.text = string.Empty + singletonObj.CurrentDollarValue;
        }else{
			// This also runs every frame while the values match; the sound stops once the gold
			// counter has settled too.
			if (singletonObj.CurrentGoldValue == GetGoldValue())
				audio.Stop();
			isDollarValueIncrementing = false;
		}

        if (singletonObj.CurrentGoldValue != GetGoldValue()) {
			int CurrentValidValue = Mathf.Abs ( (singletonObj.CurrentGoldValue - singletonObj.GetGoldCurrency()));

			if(!isGoldValueIncrementing){
				isGoldValueIncrementing = true;
				// Gold moves in about 5 steps: a gap of 50 gives a step of 10. A gap of 5 or less
				// closes in one frame.
				if(CurrentValidValue > 5){
					GoldRelatvieSteps = CurrentValidValue/5;
				}else{
					GoldRelatvieSteps = CurrentValidValue;
				}
			}
			int LerpValue = 0;
			if (CurrentValidValue > GoldRelatvieSteps) {
				LerpValue =  GoldRelatvieSteps;
			}else{
				LerpValue = CurrentValidValue;
			}
			
			if (singletonObj.CurrentGoldValue <= GetGoldValue()) {
		       	    singletonObj.CurrentGoldValue += LerpValue;
	        } else if (singletonObj.CurrentGoldValue >= GetGoldValue()) {
                   singletonObj.CurrentGoldValue -= LerpValue;
		    }
            GoldText.guiText.text = string.Empty + singletonObj.CurrentGoldValue;
		}else {
			if (singletonObj.CurrentDollarValue == singletonObj.GetDollarCurrency())
				audio.Stop();
			isGoldValueIncrementing = false;
		}
           
	}
	/// <summary>
	/// The displayed value is synced to the old balance before the change, so the count starts from
	/// the real previous amount, with a step sized to the new gap.
	/// </summary>
	public void SetDollarValue(int Amount_, bool isDeduction, bool isAddition)
	{
        audio.Play();
        singletonObj.CurrentDollarValue = singletonObj.GetDollarCurrency();
        isDollarValueIncrementing = false;
		singletonObj.SetDollarCurrency(Amount_, isDeduction, isAddition);
    }
    public void SetGoldValue(int Amount_, bool isDeduction, bool isAddition)
    {
        audio.Play();
        singletonObj.CurrentGoldValue = singletonObj.GetGoldCurrency();
        isGoldValueIncrementing = false;
        singletonObj.SetGoldCurrency(Amount_, isDeduction, isAddition);
    }
    public int GetDollarValue()
    {
        return singletonObj.GetDollarCurrency();
    }
    public int GetGoldValue()
    {
        return singletonObj.GetGoldCurrency();
    }
}
