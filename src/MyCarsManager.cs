/*
 * Fills a MenuScrollList of ten MyIconCard entries from an array of car IDs, where -1 marks an
 * empty slot. Owned cars are packed onto the first cards with name, icon and enabled button. The
 * remaining cards get the question-mark texture and disabled buttons, and then the list is
 * rearranged.
 */
using UnityEngine;

public class MyCarsManager : MenuScrollList 
{
	public Texture2D QuestionMark;
	private int[] MyCars = new int[10];
	private TopHudManager TopHudObj;
	
	public void UpdateMyCarList(int[] CarList_)
	{
		// Keeps the caller's array itself rather than a copy; it needs at least ten entries for
		// the loops below.
		MyCars = CarList_;
		SetMyCarTextures();
		ArrangeTheList();
	}

	public void SetMyCarTextures()
	{
		TopHudObj = GameObject.FindGameObjectWithTag("TopHudManager").GetComponent<TopHudManager>();
		int index = 0;
		//From List Available
		for(int vIndex = 0;vIndex < 10;vIndex++)
		{
			if(MyCars[vIndex] != -1)
			{
				List[index].GetComponent<MyIconCard>().SetCarName(TopHudObj.GetCarName(MyCars[vIndex]));
				List[index].GetComponent<MyIconCard>().SetIconTexture(Icons[MyCars[vIndex]]);
				List[index].GetComponent<MyIconCard>().GetButton().enabled = true;
				List[index].GetComponent<MyIconCard>().GetButtonText().enabled = true;
				index++;
			}
		}
		//Filling lask with not avialbale
		for(;index < 10;index++)
		{
			List[index].GetComponent<MyIconCard>().SetCarName(string.Empty);
			List[index].GetComponent<MyIconCard>().SetIconTexture(QuestionMark);
			List[index].GetComponent<MyIconCard>().GetButton().enabled = false;
			List[index].GetComponent<MyIconCard>().GetButtonText().enabled = false;
		}
	}

	public int GetSelectedCarID()
	{
		return MyCars[SelectedCardIndex];
	}
}
