using UnityEngine;

/// <summary>
/// Float values so they can be passed straight to float animator parameters; each trailing comment
/// names the state a value selects.
/// </summary>
public static class ActionAnim
{
	public const float EnemyHoldHostage = 0; //EnemyHoldHostage (idle)

	public const float HostageBeingHeld = 20; //HostageBeingHeld (idle)
	public const float HostageReleased = 4;

	public const float ActivatingMobile = 5; //ActivatingMobile
	public const float GiveOrTakeBag = 6; //GiveOrTakeAway

	public const float Waving1 = 7; //Waving (1)
	public const float Waving2 = 8; //Waving (2)
	public const float Waving3 = 9; //Waving (3)
	public const float Waving4 = 10; //Waving (4)

	public const float TalkingMeet1 = 11; //TalkingMeet (1) Sad
	public const float TalkingMeet2 = 12; //TalkingMeet (2) Thank You
	public const float TalkingMeet3 = 13; //TalkingMeet (3) Give It To Me
	public const float TalkingMeet4 = 14; //TalkingMeet (4) Attention

	public const float HostageHelp1 = 15; //HostageHelp (1)
	public const float HostageHelp2 = 16; //HostageHelp (2)
	public const float HostageHelp3 = 17; //HostageHelp (3)
	public const float HostageHelp4 = 18; //HostageHelp (4)

	public const float FirePistol = 6; //FirePistol
	public const float getHit1 = 1; //GetHit (1)

	//flyingType
	public const float flyingDead = 0; //flyingdead
	public const float backDead = 1; //backdead
	public const float driverDead = 2; //driverdead
	public const float frontDead = 3; //frontdead

	//flybytype
	public const float Idle0 = 0; //idle0
	public const float Idle1 = 1; //idle1
	public const float Idle2 = 2; //idle2
	public const float Idle3 = 3; //idle3

	//snipertype
	public const float IdleSniper0 = 0; //IdleSniper0
	public const float IdleSniper1 = 1; //IdleSniper1

	//dieactor
	public const float nervouslyLook = 0.75f; //NervouslyLook
	/// <summary>
	/// Vehicle selector: 1 picks the helicopter and 0 the car.
	/// </summary>
	public const float HeliVehicle = 1; //_Heli
	public const float CarVehicle = 0; //_Car	
}
