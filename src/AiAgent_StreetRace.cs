/*
 * Holds per-level AI tuning for a street race: a seven-entry table of gear status points indexed
 * by gear number, and the gear on which nitro fires. SetStreetRaceAiValues fills both from fixed
 * values, and the controller then reads the point for each gear as it shifts.
 */
using UnityEngine;

public class AiAgent_StreetRace : MonoBehaviour
{

	/// <summary>
	/// Gear number that triggers nitro; it is set to -1 for levels -1 and 0.
	/// </summary>
	private int NitroGear;
	private int[] GearStatusPoints=new int[7];

	public void SetStreetRaceAiValues(int Level_)
	{
		// Levels with no case, such as 2 or 10, fall to default and leave both fields as they
		// were, which is zero on a fresh component.
		switch (Level_) {
		// Level -1 gives a flat point of 2 on every gear.
		case -1:
			GearStatusPoints[0]=2;
			GearStatusPoints[1]=2;
			GearStatusPoints[2]=2;
			GearStatusPoints[3]=2;
			GearStatusPoints[4]=2;
			GearStatusPoints[5]=2;
			GearStatusPoints[6]=2;
			NitroGear=-1;
			break;
		case 0:
			GearStatusPoints[0]=4;
			GearStatusPoints[1]=4;
			GearStatusPoints[2]=5;
			GearStatusPoints[3]=7;
			GearStatusPoints[4]=5;
			GearStatusPoints[5]=5;
			GearStatusPoints[6]=4;
			NitroGear=-1;
			break;
		case 1:
			GearStatusPoints[0]=4;
			GearStatusPoints[1]=5;
			GearStatusPoints[2]=4;
			GearStatusPoints[3]=7;
			GearStatusPoints[4]=5;
			GearStatusPoints[5]=4;
			GearStatusPoints[6]=7;
			NitroGear=2;
			break;
		case 3:
			GearStatusPoints[0]=4;
			GearStatusPoints[1]=5;
			GearStatusPoints[2]=7;
			GearStatusPoints[3]=7;
			GearStatusPoints[4]=4;
			GearStatusPoints[5]=5;
			GearStatusPoints[6]=4;
			NitroGear=2;
			break;
		case 4:
			GearStatusPoints[0]=5;
			GearStatusPoints[1]=4;
			GearStatusPoints[2]=7;
			GearStatusPoints[3]=5;
			GearStatusPoints[4]=7;
			GearStatusPoints[5]=5;
			GearStatusPoints[6]=5;
			NitroGear=3;
			break;
		case 5:
			GearStatusPoints[0]=5;
			GearStatusPoints[1]=5;
			GearStatusPoints[2]=7;
			GearStatusPoints[3]=7;
			GearStatusPoints[4]=6;
			GearStatusPoints[5]=5;
			GearStatusPoints[6]=4;
			NitroGear=3;
			break;
		case 6:
			GearStatusPoints[0]=5;
			GearStatusPoints[1]=7;
			GearStatusPoints[2]=4;
			GearStatusPoints[3]=5;;
			GearStatusPoints[4]=7;
			GearStatusPoints[5]=5;
			GearStatusPoints[6]=5;
			NitroGear=3;
			break;
		case 7:
			GearStatusPoints[0]=5;
			GearStatusPoints[1]=5;
			GearStatusPoints[2]=5;
			GearStatusPoints[3]=5;
			GearStatusPoints[4]=5;
			GearStatusPoints[5]=5;
			GearStatusPoints[6]=5;
			NitroGear=3;
			break;
		case 8:
			GearStatusPoints[0]=5;
			GearStatusPoints[1]=5;
			GearStatusPoints[2]=6;
			GearStatusPoints[3]=5;
			GearStatusPoints[4]=7;
			GearStatusPoints[5]=5;
			GearStatusPoints[6]=6;
			NitroGear=4;
			break;
		case 9:
			GearStatusPoints[0]=5;
			GearStatusPoints[1]=6;
			GearStatusPoints[2]=6;
			GearStatusPoints[3]=6;
			GearStatusPoints[4]=5;
			GearStatusPoints[5]=6;
			GearStatusPoints[6]=6;
			NitroGear=4;
			break;
		default:
			break;
		}

	}

	/// <summary>
	/// GearNumber_ must be 0 to 6; any other value throws IndexOutOfRangeException.
	/// </summary>
	public int GetGearStatusPoint(int GearNumber_)
	{
		return GearStatusPoints [GearNumber_];
	}


	public int GetNitroGearNumber()
	{
		return NitroGear;
	}
}
