/*
 * Maps a numeric car id to the sprite shown for that car. The sprites are fields filled in the
 * Inspector, one per car model and skin. Awake publishes the component through a static instance,
 * so other code can call GetCarImage without holding a reference. GetCarImage casts the number to
 * CarModel and returns the matching field, falling back to unknownCar for any value that has no
 * case.
 */
using UnityEngine;

public class CarsImageController : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so it is null until this component has woken; with several copies in a scene,
	/// the last one to wake wins.
	/// </summary>
	public static CarsImageController instance;

	public Sprite zhian_Ref;
	public Sprite zhian_Spider;
	public Sprite zhian_Brazil;

	/// <summary>
	/// Space only adds an 8-pixel gap between car groups in the Inspector and has no effect at run
	/// time.
	/// </summary>
	[Space(8)]
	public Sprite reno_Ref;
	public Sprite reno_PK;
	public Sprite reno_Mario;

	[Space(8)]
	public Sprite peykan_Ref;
	public Sprite peykan_Taxi;
	public Sprite peykan_Javanan;

	[Space(8)]
	public Sprite pride_Ref;
	public Sprite pride_Frank;
	public Sprite pride_Sport;

	[Space(8)]
	public Sprite volks_Ref;
	public Sprite volks_happy;
	public Sprite volks_TMNT;
	public Sprite volks_op;
	public Sprite volks_metal;

	[Space(8)]
	public Sprite chevrollet_Ref;
	public Sprite chevrollet_fire;
	public Sprite chevrollet_undertaken;

	[Space(8)]
	public Sprite patrol_ref;
	public Sprite patrol_Sonic;
	public Sprite patrol_Sport;
	public Sprite patrol_jungle;

	[Space(8)]
	public Sprite pontiac_Ref;
	public Sprite pontiac_Pink;
	public Sprite pontiac_Firebird;

	[Space(8)]
	public Sprite benz_ref;
	public Sprite benz_NMD;
	public Sprite benz_Black;
	
	[Space(8)]
	public Sprite bmw_Ref;
	public Sprite bmw_Charllie;
	public Sprite bmw_Sport;

	[Space(8)]
	public Sprite lamburgini_countach;

	public Sprite nissan_gold;

	[Space(8)]
	public Sprite pegou206_ref;
	public Sprite pegou206_sport;

	[Space(8)]
	public Sprite mvm_ref;
	public Sprite mvm_pink;

	[Space(8)]
	public Sprite samand_ref;
	public Sprite samand_fire;

	[Space(8)]
	public Sprite santafe_ref;
	public Sprite santafe_sport;

	[Space(8)]
	public Sprite porsche911_ref;
	public Sprite porsche911_sport;

	[Space(8)]
	public Sprite unknownCar;



	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// The cast from int does not check that the number is a defined CarModel value, so an
	/// out-of-range number reaches the default branch. A field left empty in the Inspector makes
	/// its case return null.
	/// </summary>
	public Sprite GetCarImage(int carNum){
		switch ((CarModel)carNum) {
		case CarModel.Zhian_ref:
			return zhian_Ref;
		case CarModel.Zhian_spider:
			return zhian_Spider;
		case CarModel.Zhian_brezil:
			return zhian_Brazil;
		case CarModel.Renault5_ref:
			return reno_Ref;
		case CarModel.Renault5_PK:
			return reno_PK;
		case CarModel.Renault5_mario:
			return reno_Mario;
		case CarModel.Peykan_ref:
			return peykan_Ref;
		case CarModel.Peykan_taxi:
			return peykan_Taxi;
		case CarModel.Peykan_javanan:
			return peykan_Javanan;
		case CarModel.Pride_ref:
			return pride_Ref;
		case CarModel.Pride_frank:
			return pride_Frank;
		case CarModel.Pride_sport:
			return pride_Sport;
		case CarModel.VolksWagen_ref:
			return volks_Ref;
		case CarModel.VolksWagen_happy:
			return volks_happy;
		// Several cases return fields whose names differ from the enum member, such as turtles to
		// volks_TMNT, chaplin to bmw_Charllie and Pontiac_green to pontiac_Firebird, so search by
		// the case label when changing a mapping.
		case CarModel.VolksWagen_turtles:
			return volks_TMNT;
		case CarModel.VolksWagen_OP:
			return volks_op;
		case CarModel.VolksWagen_Metal:
			return volks_metal;
		case CarModel.Chevrolet_ref:
			return chevrollet_Ref;
		case CarModel.Chevrolet_redFire:
			return chevrollet_fire;
		case CarModel.Chevrolet_undertaker:
			return chevrollet_undertaken;
		case CarModel.Patrol_ref:
			return patrol_ref;
		case CarModel.Patrol_sonic:
			return patrol_Sonic;
		case CarModel.Patrol_sport:
			return patrol_Sport;
		case CarModel.Patrol_Jungle:
			return patrol_jungle;
		case CarModel.Pontiac_ref:
			return pontiac_Ref;
		case CarModel.Pontiac_pinkPanther:
			return pontiac_Pink;
		case CarModel.Pontiac_green:
			return pontiac_Firebird;
		case CarModel.Benz_ref:
			return benz_ref;
		case CarModel.Benz_NMD:
			return benz_NMD;
		case CarModel.Benz_black:
			return benz_Black;
		case CarModel.BMW_ref:
			return bmw_Ref;
		case CarModel.BMW_chaplin:
			return bmw_Charllie;
		case CarModel.BMW_sport:
			return bmw_Sport;
		case CarModel.Lamburgini_countach:
			return lamburgini_countach;
		case CarModel.Nissan_gold:
			return nissan_gold;
		case CarModel.Pegou206_ref:
			return pegou206_ref;
		case CarModel.Pegou206_sport:
			return pegou206_sport;
		case CarModel.Mvm_ref:
			return mvm_ref;
		case CarModel.Mvm_pink:
			return mvm_pink;
		case CarModel.Samand_ref:
			return samand_ref;
		case CarModel.Samand_fire:
			return samand_fire;
		case CarModel.Santafe_ref:
			return santafe_ref;
		case CarModel.Santafe_Sport:
			return santafe_sport;
		case CarModel.Porsche911_ref:
			return porsche911_ref;
		case CarModel.Porsche911_Sport:
			return porsche911_sport;
		default:
			return unknownCar;
		}
	}
}
