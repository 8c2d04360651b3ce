/*
 * Holds the data for one rival, chosen from a fixed table of nine entries by how many rivals the
 * player has already beaten. Awake reads that count from the Singleton object and loads the next
 * entry. Getters then expose the car, upgrade levels, texts, reward and race distance, and two
 * lookup methods return taunt texts by index. SetRespectiveGangValues can be called again to
 * switch entries, and each call starts from zeroed upgrade values.
 */
using UnityEngine;

public class GangDetails : MonoBehaviour {

	/// <summary>
	/// The text fields start empty and stay empty until SetRespectiveGangValues fills them.
	/// </summary>
	protected string PlayerName 				=	string.Empty;
	protected string CarName 					=	string.Empty;
	protected string Dialogue 					=	string.Empty;	/// Defeat the player dialogue
	protected string DefeatScreenDialogue		=	string.Empty;	/// Displayed on defeat screen
	
	/// <summary>
	/// Table upgrade levels run from 1 to 5; SetDefaultValues zeroes them before each lookup.
	/// </summary>
	protected int EngineUpgradeLevel			=	0;
	protected int TurboUpgradeLevel				=	0;
	protected int Int_Ex_UpgradeLevel			=	0;
	protected int TyreUpgradeLevel				=	0;
	protected int BodyUpgradeLevel				=	0;
	protected int NitroUpgradeLevel				=	0;
	
	/// <summary>
	/// Decal is reset to 0, but no table entry sets it.
	/// </summary>
	protected int Decal							=	0;
	protected int Colour						=	0;
	protected int CarID							=	0; 

	/// <summary>
	/// For entries 1 to 9 this is the entry number plus 4, so the first rival spawns car 5 and the
	/// ninth spawns car 13.
	/// </summary>
	protected int CarIDToSpwan					=	0;
	protected int CPI_Level						=	0;
	protected int RewardAmount					=	0;

	/// <summary>
	/// 1 means a quarter mile and 2 a half mile, as the table comments say.
	/// </summary>
	protected int DistanceType					=	1;

	private Singleton singletonObj;

	private void Awake(){

		singletonObj = GameObject.Find("Singleton").GetComponent<Singleton>();	

		// A player who has beaten 0 rivals faces entry 1; after all nine are beaten the lookup
		// gets 10 and falls into the default entry.
		SetRespectiveGangValues(singletonObj.GetNumberOfOpponentsDefeated()+1);
	}
	
	/// Public methods
	public int GetEngineUpgradeLevel(){
		return EngineUpgradeLevel;
	}

	public int GetTurboUpgradeLevel(){
		return TurboUpgradeLevel;
	}

	public int GetInt_Ex_UpgradeLevell(){
		return Int_Ex_UpgradeLevel;
	}

	public int GetTyreUpgradeLevel(){
		return TyreUpgradeLevel;
	}

	public int GetBodyUpgradeLevel(){
		return BodyUpgradeLevel;
	}

	public int GetNitroUpgradeLevel(){
		return NitroUpgradeLevel;
	}

	public int GetCarColor(){
		return Colour;
	}

	public int GetCarID() {
		return CarID;
	}

	public int GetCarIDToSpwan() {
		return CarIDToSpwan;
	}

	public string GetPlayerName(){
		return PlayerName;
	}
	
	public string GetCarName(){
		return CarName;
	}
	
	public string GetDialogue(){
		return Dialogue;
	}
	
	public string GetDefeatDialogue(){
		return DefeatScreenDialogue;
	}
	
	public int GetCPI(){
		return CPI_Level;
	}
	
	public int GetRewardAmount(){
		return RewardAmount;
	}

	public int GetDistanceType(){
		return DistanceType;
	}

	/// <summary>
	/// Zeroes upgrades, decal and colour but not names, IDs, reward or distance, which every branch
	/// of the switch sets itself.
	/// </summary>
	private void SetDefaultValues(){
		EngineUpgradeLevel		=	0;
		TurboUpgradeLevel		=	0;
		Int_Ex_UpgradeLevel		=	0;
		TyreUpgradeLevel		=	0;
		BodyUpgradeLevel		=	0;
		NitroUpgradeLevel		=	0;
		Decal					=	0;
		Colour					=	0;
	}

	public string GetTeasingDialogues(int RandIndex_){
		
		// Indices 0 to 8 each pick their own line; any other value, negative or 9 and above,
		// returns the fallback text, which differs from index 3 only in its last clause.
		if(RandIndex_ == 0){
			return "You gotta get some upgrades on \nthat ride before you come challenge \nmy gangsta again. Yo.";
		}else if(RandIndex_ == 1){
			return "You're really serious about racing. \nAren't you? A pity you're \nnot as serious about your Moto.";
		}else if(RandIndex_ == 2){
			return "Come on, boy, move it! \nYou're almost at the finish line!";
		}else if(RandIndex_ == 3){
			return "You better step off. \nYou can't expect to face me if you can't \neven come close enough to my Bike!";	
		}else if(RandIndex_ == 4){
			return "Your luck has ran out! Better you step off! Yo.";						
		}else if(RandIndex_ == 5){
			return "Ain't no greenhorn gonna take down \nmy  gangsta crew. Chica. ";			
		}else if(RandIndex_ == 6){
			return "I've seen you around and I am \nnot impressed at all. Watch and \nlearn from my crew!";			
		}else if(RandIndex_ == 7){
			return "Well well, you have a long way to \ngo to beat me, newbie! \nBuy some upgrades!";			
		}else if(RandIndex_ == 8){
			return "Take a good look at that face. \n'cos all you gonna see only back!";
		}else{
			return "You better step off. \nYou can't expect to face me if you can't \neven put my crew down!";
		}
	} 

	public string GetTeasingTitle(int RandIndex_){
		
		// Uses the same index scheme as GetTeasingDialogues; index 7 and every index outside 0 to
		// 8 return the same title.
		if(RandIndex_ == 0){
			return "Aw. Poor You! ";
		}else if(RandIndex_ == 1){
			return "Go Home, Dude!";
		}else if(RandIndex_ == 2){
			return "Not even close enough!";
		}else if(RandIndex_ == 3){
			return "Winning is in our blood!";	
		}else if(RandIndex_ == 4){
			return "Too Slow, Yo!";						
		}else if(RandIndex_ == 5){
			return "Don’t Underestimate!";			
		}else if(RandIndex_ == 6){
			return "I'm your boss!";			
		}else if(RandIndex_ == 7){
			return "Impossible!";			
		}else if(RandIndex_ == 8){
			return "Run watcha brung! ";
		}else{
			return "Impossible!";
		}
	} 

	
	public void SetRespectiveGangValues(int GangID_){

		// Defaults are applied first so the default branch, which sets no upgrade levels, leaves
		// them at 0 instead of the previous entry's values.
		SetDefaultValues();

		switch(GangID_){

			// Entries follow fixed patterns: CPI cycles through 231, 255 and 300 every three
			// entries, rewards rise from 18000 to 100000, and CarID goes up every second entry,
			// from 0 to 4.
			case 1:
				CarID					=	0;
				CarIDToSpwan			=	5;
				PlayerName 				= 	"Robert";
				CarName 				=	"The Beast";
				Dialogue 				=  	"Robert is a legend and a hall-of-famer.Beating him is near impossible. Bring your A-game dude.";
				DefeatScreenDialogue	=	"You smoked Robert. Huh! \nMaybe he should continue washing \nmy Bikes.'cos he outta my crew. ";
				CPI_Level				=	231;

				RewardAmount			=	18000;
				DistanceType			=	1; // 1- 1/4mile	 2- 1/2 mile

				EngineUpgradeLevel		=	2;
				TurboUpgradeLevel		=	3;
				Int_Ex_UpgradeLevel		=	3;
				TyreUpgradeLevel		=	2;
				BodyUpgradeLevel		=	3;
				NitroUpgradeLevel		=	5;
				Colour					=	3;
			break;

			// Along with entry 9, this is the only entry with all six upgrades at level 5.
			case 2:
				CarID					=	0;
				CarIDToSpwan			=	6;
				PlayerName				=	"David";
				CarName			 		=	"Dark Wolf";
				Dialogue				=	"Ready to lose this race monster? He prefers stick over automatic and is known for distracting his \ncompetitors behind the starting lights.";
				DefeatScreenDialogue	=	"How the hell are you up against me, \nchamp? Your luck is about to \nrun out right now. Yo.";
				CPI_Level				=	255;
				RewardAmount			=	23000;
				DistanceType			=	1;	// 1- 1/4mile	 2- 1/2 mile

				EngineUpgradeLevel		=	5;
				TurboUpgradeLevel		=	5;
				Int_Ex_UpgradeLevel		=	5;
				TyreUpgradeLevel		=	5;
				BodyUpgradeLevel		=	5;
				NitroUpgradeLevel		=	5;
				Colour					=	1;
			break;

			// First entry to race the half mile; entry 4 goes back to the quarter mile and every
			// later entry uses the half mile.
			case 3:
				CarID					=	1;
				CarIDToSpwan			=	7;
				PlayerName				=	"George";
				CarName			 		=	"Tiger GT";
				Dialogue				=	"How the hell are you up against me, champ? Your luck is about to run out right now. Yo.";
				DefeatScreenDialogue	=	"Awright. You've done good, but not \ngood enough to beat me. But respect \nwhere it's due. Are you ready \nto step it up?";
				CPI_Level				=	300;
				RewardAmount			=	36000;
				DistanceType			=	2;	// 1- 1/4mile	 2- 1/2 mile

				EngineUpgradeLevel		=	2;
				TurboUpgradeLevel		=	3;
				Int_Ex_UpgradeLevel		=	1;
				TyreUpgradeLevel		=	5;
				BodyUpgradeLevel		=	5;
				NitroUpgradeLevel		=	5;
				Colour					=	4;
			break;


			case 4:
				CarID 					=	1;
				CarIDToSpwan			=	8;
				PlayerName				=	"Isabella";
				CarName					=	"The Beast";
				Dialogue				=	"Her name's Isabella. She's the real deal, hardwired to handle just about any Moto out there. \nVictory is in her blood.";
				DefeatScreenDialogue	=	"You smoked Isabella. Huh! Maybe she \nbetter stick to rhymes. \n'cos she outta my gang.";
				CPI_Level				=	231;
				RewardAmount			=	41000;
				DistanceType			=	1;	// 1- 1/4mile	 2- 1/2 mile

				EngineUpgradeLevel		=	5;
				TurboUpgradeLevel		=	5;
				Int_Ex_UpgradeLevel		=	5;
				TyreUpgradeLevel		=	4;
				BodyUpgradeLevel		=	5;
				NitroUpgradeLevel		=	4;
				Colour					=	6;
			break;

			case 5:
				CarID					=	2;
				CarIDToSpwan			=	9;
				PlayerName				=	"Victor";
				CarName					=	"Dark Wolf";
				Dialogue				=	"So you want to challenge Victor, the great Victor Lewis? Lets's see what you got!";
				DefeatScreenDialogue	=	"Easy there. Champ. You make my gansta \nlook bad in my city. Come on dude, \nI will show you who's boss!";
				CPI_Level				=	255;
				RewardAmount			=	48000;
				DistanceType			=	2;	// 1- 1/4mile	 2- 1/2 mile

				EngineUpgradeLevel		=	5;
				TurboUpgradeLevel		=	3;
				Int_Ex_UpgradeLevel		=	4;
				TyreUpgradeLevel		=	5;
				BodyUpgradeLevel		=	4;
				NitroUpgradeLevel		=	4;
				Colour					=	5;
			break;


			case 6:
				CarID					=	2;
				CarIDToSpwan			=	10;
				PlayerName				=	"Albert";
				CarName					=	"Tiger GT";
				Dialogue				=	"Easy there. Champ. You make my gansta look bad in my city. Come on dude, I will show \nyou who's boss!";
				DefeatScreenDialogue	=	"I'm actually surprised you've got this \nfar, punk. But I think this might be \nyour limit.You can't put my crew down.";
				CPI_Level				=	300;
				RewardAmount			=	64000;
				DistanceType			=	2;	// 1- 1/4mile	 2- 1/2 mile

				EngineUpgradeLevel		=	5;
				TurboUpgradeLevel		=	5;
				Int_Ex_UpgradeLevel		=	4;
				TyreUpgradeLevel		=	5;
				BodyUpgradeLevel		=	5;
				NitroUpgradeLevel		=	4;
				Colour					=	4;
			break;

			case 7:
				CarID					=	3;
				CarIDToSpwan			=	11;
				PlayerName				=	"Peter";
				CarName					=	"The Beast"; 
				Dialogue				=	"Meet Peter, the king of street race. And his engine plays a mean tune. I hope you \nlike breathing exhaust!";
				DefeatScreenDialogue	=	"Let me admit that you're doing pretty well! \nBut nothing last for long, Champ. \nGet ready for big race!";
				CPI_Level				=	231;
				RewardAmount			=	69000;
				DistanceType			=	2;	// 1- 1/4mile	 2- 1/2 mile

				EngineUpgradeLevel		=	5;
				TurboUpgradeLevel		=	5;
				Int_Ex_UpgradeLevel		=	4;
				TyreUpgradeLevel		=	3;
				BodyUpgradeLevel		=	3;
				NitroUpgradeLevel		=	5;
				Colour					=	6;
			break;

			case 8:
				CarID					=	3;
				CarIDToSpwan			=	12;
				PlayerName				=	"Tony";
				CarName					=	"Dark Wolf";
				Dialogue				=	"Tony is like my bouncer. Anyone wants to compete me, they gotta get past him first. And I don’t \nsee your name on my list.";
				DefeatScreenDialogue	=	"So we come to One Last Race, to determine \nthe future of us both. I will relish \nthis victory!";
				CPI_Level				=	255;
				RewardAmount			=	75000;
				DistanceType			=	2;	// 1- 1/4mile	 2- 1/2 mile

				EngineUpgradeLevel		=	5;
				TurboUpgradeLevel		=	4;
				Int_Ex_UpgradeLevel		=	5;
				TyreUpgradeLevel		=	5;
				BodyUpgradeLevel		=	3;
				NitroUpgradeLevel		=	5;
				Colour					=	1;
			break;

			case 9:
				CarID					=	4;
				CarIDToSpwan			=	13;
				PlayerName				=	"Frank";
				CarName					=	"Tiger GT";
				Dialogue				=	"So we come to One Last Race, to determine the future of us both. I will relish this victory!";
				// The last entry has an empty defeat-screen text, unlike entries 1 to 8.
				DefeatScreenDialogue	=	string.Empty;
				CPI_Level				=	300;
				RewardAmount			=	100000;
				DistanceType			=	2;	// 1- 1/4mile	 2- 1/2 mile

				EngineUpgradeLevel		=	5;
				TurboUpgradeLevel		=	5;
				Int_Ex_UpgradeLevel		=	5;
				TyreUpgradeLevel		=	5;
				BodyUpgradeLevel		=	5;
				NitroUpgradeLevel		=	5;
				Colour					=	5;
			break;

			// Any ID outside 1 to 9, such as 0 or 10, gets placeholder texts, the spawn car of
			// entry 1, colour 2 and -100 for CPI and reward, with upgrades left at the zeros from
			// SetDefaultValues.
			default:
				CarID					=	0;
				CarIDToSpwan			=	5;
				PlayerName				=	"**";
				CarName					=	string.Empty;
				Dialogue				=	"**";
				DefeatScreenDialogue	=	"**";
				CPI_Level				=	-100;
				RewardAmount			=	-100;

				DistanceType			=	1;	// 1- 1/4mile	 2- 1/2 mile
				Colour					=	2;
			break;

		}//End Switch

	}
}
