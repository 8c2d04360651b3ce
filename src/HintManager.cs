/*
 * Shows one random loading hint on the attached GUIText. Start fills eleven fixed strings and
 * picks one at random, but the text is set only after Singleton.isTutorialShown is true; otherwise
 * it is cleared.
 */
using UnityEngine;

public class HintManager : MonoBehaviour {

    private string[] HintText = new string[11];
    void Start()
    {
        HintText[0] = "You can buy new Bikes from DEALER SHOWROOM \nfor higher speed and beter control";
        HintText[1] = "Upgrade tyres for better grip on road";
        HintText[2] = "Keep an eye on GREEN light to gain maximum speed";
        HintText[3] = "Customize your bike with your favourite color";
        HintText[4] = "Less Money? No worry , WATCH VIDEO \nand earn extra GOLD COINS";
        HintText[5] = "Think ahead! \nBe Strategic with your upgrade choice.";
        HintText[6] = "Take advantage of Nitrous wisely!";
        HintText[7] = "No two bikes are the same. Adapt to your ride.";
        HintText[8] = "Become the leader of a city \nto unlock the next city.";
        HintText[9] = "Less Money! No worry , WATCH VIDEO \nand earn extra GOLD COINS";
        HintText[10] = "If you find a race hard then buy some \nmore upgrdes before attempting it again.";
        
        // The integer overload of Random.Range excludes the maximum, so i is always a valid index
        // from 0 to 10.
        int i = Random.Range(0, HintText.Length);

        if (Singleton.isTutorialShown)
        {
            transform.GetComponent<GUIText>().guiText.text = string.Empty + HintText[i];
        }
        else
        {
            transform.GetComponent<GUIText>().guiText.text = string.Empty ;
        }
        
    }

    void Update()
    {

    }
}
