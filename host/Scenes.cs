// The scenes, built by name the way the editor's scenes would hold them, in their plainest form:
// one object per controller, and every reference field the code reads filled by reflection with a blank
// placeholder of its declared type (art is blank). A few small tables say what reflection cannot see:
// which placeholders are prefabs and which components and tags they carry, and how long arrays are.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Scenes
{
	// What reflection cannot see, by "Owner.field", "field", "Owner.*suffix" or "Owner.*" (any GameObject field):
	// "prefab" (an asset only copied by Instantiate), "inactive", "tag=X", "name=X", "parent=field" (another
	// placeholder; "parent=Type.field" one of that controller's), "at=x,y,z" (the local position),
	// "Type.field=value" (a value the inspector holds; "Type.field=" an empty array), then component type names;
	// "; Child: ..." adds a child ("; A/B: ..." a child B under the child A); "^" is the owner's parent object; a
	// controller's type name gives its own object's tag, parent and components; "Owner.field[i]" shapes that entry
	// of an array instead of "Owner.field".
	// The placeholders of a controller's fields are roots; those of deeper fields are children of their owner's object.
	static readonly Dictionary<string, string> Specs = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
	{
		{ "PlayerCarSpawner.carParent", "Car_Controller Car_Controller.topPosition=0,0.5,0 Car_Controller.bottomPosition=0,-0.5,0; BrakeLine_Left: BrakeLineController ParticleSystem; BrakeLine_Right: BrakeLineController ParticleSystem" },
		{ "PlayerCarSpawner.existPlayerCar", "parent=carParent " + Car },
		{ "PlayerCarSpawner.*", "prefab " + Car },
		{ "LevelPooler.starterLevelPart", "inactive name=city_starterPart CityMissionController " + Part },
		{ "CityMissionController.*", "MissionTextsControllers" },
		// the cloud part, where the car comes back after a crash, has no traffic and no barriers
		{ "LevelPooler.cloudPart", "inactive name=city_cloudPart CloudPartController City_Part_Controller.myCars= City_Part_Boundry EnvironmentMove_Cotroller" },
		{ "LevelPooler.betweenLevelParts", "inactive name=city_BetweenLevels LevelNumber " + Part },
		{ "LevelPooler.tutorialParts", "inactive name=city_tutorialPart " + Part },
		// the tutorial's drop zone is on the part that ResetTutorial(4) spawns first
		{ "LevelPooler.tutorialParts[4]", "inactive name=city_tutorialPart " + Part + "; DropZone: at=3,0,0 PassengerArea_Drop_Controller SpriteRenderer" },
		{ "LevelPooler.beginnerParts", "inactive " + Part },
		{ "LevelPooler.easyParts", "inactive " + Part },
		{ "LevelPooler.normalParts", "inactive " + Part },
		{ "LevelPooler.hardParts", "inactive " + Part },
		{ "LevelPooler.veryHardParts", "inactive " + Part },
		{ "City_Part_Controller.myCoins", "tag=Coin Coin_Controller SpriteRenderer" },
		// a traffic lane standing still: its engine holds a car of each kind, named as Car_Collision tells them apart
		{ "City_Part_Controller.myCars", "StreetLineController StreetLineController.lineSpeedMovement=0" },
		{ "StreetLineController.myEngine", "StreetLineEngine; cars/Pride: at=2,0,0 " + LaneCar + "; cars/Nissan: at=4,0,0 " + LaneCar
			+ "; cars/Bus: at=6,0,0 " + LaneCar + "; cars/Minibus: at=8,0,0 " + LaneCar },
		{ "City_Part_Controller.myPassengers", "PassengerArea_Controller SpriteRenderer" },
		{ "PassengerArea_Controller.myPassengerSpawner", "Passenger_Spawner" },
		{ "Passenger_Spawner.PassengerArea", "^" },
		{ "Passenger_Spawner.*_passenger", "inactive Passenger_Controller_v2 SpriteRenderer Animator" },
		{ "Passenger_Controller_v2.dialogBaloon", "DialogMannager_V2" },
		{ "DialogMannager_V2.myPassengerController", "^" },
		{ "CarShopUiController.myScrollRectSnap", "name=carPages" },
		{ "CarShopUiController.SelectOrBuyText", "name=carSelectOrBuyText parent=MenuCanvasController.garagePage" },
		{ "CarShopUiController.SelectOrBuyButton", "name=carSelectOrBuyButton parent=MenuCanvasController.garagePage" },
		{ "DriverDenUiController.SelectOrBuyText", "name=driverSelectOrBuyText parent=MenuCanvasController.driverPage" },
		{ "DriverDenUiController.SelectOrBuyButton", "name=driverSelectOrBuyButton parent=MenuCanvasController.driverPage" },
		{ "CarShopUiController.cars", "parent=carPages CarInfo" },
		{ "DriverDenUiController.myScrollRectSnap", "name=driverPages" },
		{ "DriverDenUiController.drivers", "parent=driverPages DriverInfo" },
		{ "DriverDenUiController", "DriverDenUiController.changeNameCost=1000" },
		{ "ScaleWithCamera", "tag=MainCamera Camera" },
		{ "CarHorn.hornButton", "inactive" },
		{ "CompetitorGhostCar.ghostCarRenderer", "inactive" },
		{ "ScoreTagSpawner.bestScoreTag", "inactive" },
		{ "RingLightControl.ringLightObject", "inactive SpriteRenderer" },
		{ "LevelPooler", "LevelPooler.firstSpawnCount=4" },
		{ "GameHardnessManager", "GameHardnessManager.easyLevelsCount=5 GameHardnessManager.normalLevelsCount=10 GameHardnessManager.hardLevelCounts=10" },
		{ "flierObject", "prefab FlierObject_Controller" },
		{ "flierStatusObject", "prefab FlierStatusObject_Controller" },
		{ "friendPanel", "prefab FriendButton_Controller FollowButton_Controller" },
		{ "InviteRecieverPanel_UI.friendInviteButton", "prefab FriendButton_InviteFlier" },
		{ "MenuCanvasController.*Page", "inactive" },
		{ "MenuCanvasController.firstPage", "" },
		{ "OnlinePage_UI_Controller.*Tab", "inactive" },
		{ "InviteRecieverPanel_UI.flierMakingInvitePanel", "inactive" },
		{ "VersusPanelController.versusPanel", "inactive" },
		{ "MessagesPanelController.*Panel", "inactive" },
		{ "getNamePanel", "inactive" },
		{ "SetPlayerName.nameInputField", "parent=getNamePanel" },
		{ "SetPlayerName.confirmButton", "parent=getNamePanel" },
		{ "InviteRecieverPanel_UI.publicInviteButton", "parent=flierMakingInvitePanel" },
		{ "DialogBoxController.dialogBoxObject", "inactive" },
		{ "DialogBoxController.*Button", "parent=dialogBoxObject" },
		{ "DialogBoxController.*Text", "parent=dialogBoxObject" },
		{ "VideoSpecialOfferCtrl.watchOfferButton", "inactive" }, // shown once an offer is made
		{ "LeaderboardRewardPanel_Controller.okeyButton", "name=rewardOkeyButton" },
		// the item shop: its tabs, with the items, the tapes and the market's perks, open inside it
		{ "GameCanvas_Controller.itemShop", "inactive name=itemShopWindow" },
		{ "ItemShopUI_Controller.*Panel", "inactive parent=GameCanvas_Controller.itemShop" },
		{ "ItemShopUI_Controller.telvelinMarketPanel", "inactive parent=GameCanvas_Controller.itemShop TelvelinMarketOnEnable" },
		{ "ItemShopController", "parent=ItemShopUI_Controller.itemTabPanel" },
		{ "MusicTapesParent_Controller.tapes", "parent=ItemShopUI_Controller.cassetTabPanel" },
		{ "MissionPageController.missionTwoTextController", "MissionTextsControllers.myNumber=Two" },
		{ "MissionPageController.missionThreeTextController", "MissionTextsControllers.myNumber=Three" },
		{ "audioSource", "^" }, // each sound controller plays through an AudioSource of its own object
		{ "MorePageController.settingTabObject", "inactive GiftCodeController" },
		{ "MorePageController.*TabObject", "inactive" },
		{ "Leaderboard_Controller.*RankButton", "LBButton_Controller" },
		{ "Leaderboard_Controller.*RankButtons", "LBButton_Controller" },
		{ "VersusPanelController.followButton", "FollowButton_Controller" },
		{ "VersusPanelController.sendFlierButton", "SendFlierButton_Controller" },
		{ "MessageBoxController.messageButton", "prefab MessageButtonsController" },
		{ "MessagesPanelController.competitionInviteMessageController", "MessageController.type=CompetitionInvite" },
		{ "MessagesPanelController.leaderboardRewardMessageController", "MessageController.type=LeaderboardReward" },
		{ "MessagesPanelController.systemMessageController", "MessageController.type=System" },
		{ "MessagesPanelController.followFriendMessageController", "MessageController.type=FollowFriend" },
	};
	// a car's speeds (per second and per frame, as Car scales them) and its two lanes
	const string Car = "tag=PlayerCar Car Car.myForwardSpeed=8 Car.forwardAcceleration=0.05 Car.myBrakeSpeed=0.1 Car.mySideSpeed=0.05 "
		+ "Car.sideAcceleration=0.005 Car.myTopPosition=0,0.5,0 Car.myBottomPosition=0,-0.5,0 Car_Collision Car_Passenger_Ctrl CarBreakLightCtrl SpriteRenderer Animator; "
		+ "BrakeLight_Left: SpriteRenderer; BrakeLight_Right: SpriteRenderer; LeftTire: tag=LeftTire; RightTire: tag=RightTire";
	const string Part = "City_Part_Controller City_Part_Boundry EnvironmentMove_Cotroller; Barrier_HendoneForosh: at=2,0,0 " + Barrier
		+ "; Barrier_khaak: at=5,0,0 " + Barrier + "; Barrier_PrideTerkide: at=8,0,0 " + Barrier;
	const string LaneCar = "tag=PplCar PeopleCarController PeopleCarCollision SpriteRenderer", Barrier = "tag=Barrier SpriteRenderer";

	// Arrays indexed by an enum get one entry per value (its components' field of that enum type holds it);
	// other arrays get DefaultCount entries.
	static readonly Dictionary<string, string> ArrayEnums = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
	{
		{ "cars", "CarModel" }, { "drivers", "DriverName" }, { "tapes", "MusicList" }, { "musicClips", "MusicList" },
	};
	static readonly Dictionary<string, int> ArrayCounts = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase)
	{
		{ "missionsDsc", 38 }, { "myCoins", 2 }, { "myCars", 1 }, { "myPassengers", 1 },
		// the tutorial's steps restart on parts 3, 4 and 5 (ResetTutorial)
		{ "tutorialParts", 6 },
		// the leaderboard asks for 25 best ranks; the server sends the 5 around the player's own
		{ "bestsRankButtons", 25 }, { "samesRankButtons", 5 },
		// LevelPooler keeps repitaionPermitRate (5) recent picks out of their lists: each list needs more parts
		{ "easyParts", 6 }, { "normalParts", 6 }, { "hardParts", 6 }, { "veryHardParts", 6 },
	};
	// Arrays of [Serializable] entries that differ by one field: "field: the value of each entry" (gives the count).
	static readonly Dictionary<string, string> EntryValues = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
	{
		{ "uiTutSteps", "tag: BuyingCar_1 BuyingCar_2 BuyingCar_3 PlaySinglePlayer ItemPanelIntro WatchExtraLiveInfo GoToBuyMagnet "
			+ "BuyingMagnet GoToMusic ChangeMusic OpenMissionPanel CloseMissionPanel PlayGame OnlineIntro_1 OnlineIntro_2 OnlineIntro_3 "
			+ "OnlineIntro_4 GoToFriendList FriendListIntro_1 FriendListIntro_2 MakePublicFlier_1 MakePublicFlier_2 StartOnlineTut_main StartOnlineTut_over" },
	};
	// Other scenes' controllers, and LevelSpawner: an older road builder beside LevelPooler, reached by no code.
	static readonly string[] NotInScene = { "SplashScreenController", "Loading_controller", "LevelSpawner" };
	const int DefaultCount = 3;
	const int MaxDepth = 6;

	static Dictionary<Type, Component> controllers = new Dictionary<Type, Component>();
	static readonly Dictionary<string, GameObject> shared = new Dictionary<string, GameObject>();
	static readonly Queue<Action> singletons = new Queue<Action>();

	/// <summary>SceneManager.SceneBuilder: builds the named scene (its objects wake up when it returns).</summary>
	public static void Build(string scene)
	{
		controllers = new Dictionary<Type, Component>();
		shared.Clear();
		IEnumerable<Type> types;
		switch (scene)
		{
			case "sce_splash": types = Types("SplashScreenController"); break;
			case "sce_loading": types = Types("Loading_controller"); break;
			case "sce_game": types = GameControllers(); break;
			default: Debug.LogWarning("[host] no scene named " + scene); return;
		}
		new GameObject("EventSystem").AddComponent<UnityEngine.EventSystems.EventSystem>(); // as each UI scene has
		foreach (Type t in types) controllers[t] = new GameObject(t.Name).AddComponent(t);
		foreach (var p in controllers.ToList())
			if (Specs.TryGetValue(p.Key.Name, out string spec)) Shape(p.Value.gameObject, spec, null, 0);
		foreach (Component c in controllers.Values.ToList()) Fill(c, c, 0);
		while (singletons.Count > 0) singletons.Dequeue()();
		Console.WriteLine("[host] scene " + scene + ": " + controllers.Count + " controllers, "
			+ PlayerLoop.AllObjects().Length + " objects");
	}

	static IEnumerable<Type> Types(params string[] names) { return names.Select(GameHost.GameType).Where(t => t != null); }

	// Every MonoBehaviour of the game that is a singleton (a static field of its own type: instance, inst...),
	// except the other scenes' controllers, old copies, and the components that live on placeholders.
	static IEnumerable<Type> GameControllers()
	{
		var onParts = new HashSet<string>(Specs.Values.SelectMany(v => v.Split(new[] { ' ', ';', ':' }, StringSplitOptions.RemoveEmptyEntries)));
		return GameHost.Game.GetTypes()
			.Where(t => typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters
				&& !NotInScene.Contains(t.Name) && !onParts.Contains(t.Name)
				&& IsSingleton(t))
			.OrderBy(t => t.Name, StringComparer.Ordinal);
	}

	// Fills the empty (null) reference fields of a game component or [Serializable] class.
	static int nesting;
	static void Fill(object o, Component owner, int depth)
	{
		if (depth > MaxDepth || nesting > MaxDepth) return;
		owner = o as Component ?? owner;
		for (Type t = o.GetType(); t != null && t.Assembly == GameHost.Game; t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (!SerializeField.Serialized(f) || f.GetValue(o) != null) continue;
				if (f.FieldType == typeof(string)) { f.SetValue(o, ""); continue; } // Unity keeps no null strings
				if (IsSingleton(f.FieldType) && !controllers.ContainsKey(f.FieldType))
				{
					// the one object of that type, wherever the scene ends up holding it
					FieldInfo field = f; object target = o;
					singletons.Enqueue(() => field.SetValue(target, GameHost.Find(field.FieldType) ?? Make(field.FieldType, field.Name, null, 0)));
					continue;
				}
				object made = Make(f.FieldType, f.Name, owner, depth);
				if (made != null) f.SetValue(o, made);
			}
	}

	static bool IsSingleton(Type t)
	{
		return typeof(MonoBehaviour).IsAssignableFrom(t)
			&& t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Any(f => f.FieldType == t);
	}

	static object Make(Type t, string name, Component owner, int depth)
	{
		if (t == typeof(GameObject)) return Placeholder(name, owner, depth, true);
		if (typeof(Transform).IsAssignableFrom(t)) return Placeholder(name, owner, depth, true).transform;
		if (typeof(Component).IsAssignableFrom(t))
		{
			if (controllers.TryGetValue(t, out Component c)) return c;
			if (t.IsAbstract) return null;
			GameObject go = Placeholder(name, owner, depth, false);
			return go.GetComponent(t) ?? Add(go, t, depth);
		}
		if (typeof(Object).IsAssignableFrom(t))
		{
			if (t.IsAbstract) return null;
			var asset = (Object)Activator.CreateInstance(t, true);
			asset.name = name;
			return asset;
		}
		if (t.IsArray || SerializeField.IsList(t))
		{
			Type e = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
			if (e.IsPrimitive || e == typeof(string) || e.IsEnum) return null;
			int n = Count(name);
			IList list = t.IsArray ? Array.CreateInstance(e, n) : (IList)Activator.CreateInstance(t);
			for (int i = 0; i < n; i++)
			{
				object item;
				if (e == typeof(GameObject) || typeof(Component).IsAssignableFrom(e))
				{
					// each entry its own object, shaped by the array's spec
					GameObject go = NewObject(name + "[" + i + "]", Spec(owner, name + "[" + i + "]", true) ?? Spec(owner, name, true), owner, depth);
					item = e == typeof(GameObject) ? go : typeof(Transform).IsAssignableFrom(e) ? go.transform
						: (object)(go.GetComponent(e) ?? (e.IsAbstract ? null : Add(go, e, depth)));
					if (ArrayEnums.TryGetValue(name, out string en) && GameHost.Game.GetType(en) is Type et)
						foreach (Component c in go.GetComponents<Component>())
							foreach (FieldInfo f in c.GetType().GetFields().Where(f => f.FieldType == et)) f.SetValue(c, Enum.ToObject(et, i));
				}
				else
				{
					item = Make(e, name + "[" + i + "]", owner, depth + 1); // each entry's objects are its own
					if (EntryValues.TryGetValue(name, out string ev))
						e.GetField(ev.Split(':')[0]).SetValue(item, Words(ev)[i]);
				}
				if (t.IsArray) list[i] = item; else list.Add(item);
			}
			return list;
		}
		if (t.Assembly == GameHost.Game && t.IsClass && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null)
		{
			object o = Activator.CreateInstance(t);
			nesting++;
			try { Fill(o, owner, depth); } finally { nesting--; }
			return o;
		}
		return null;
	}

	static string Spec(Component owner, string field, bool gameObjects)
	{
		string type = owner == null ? "" : owner.GetType().Name;
		if (Specs.TryGetValue(type + "." + field, out string s) || Specs.TryGetValue(field, out s)) return s;
		foreach (var p in Specs)
		{
			int star = p.Key.IndexOf(".*");
			if (star < 0 || !p.Key.StartsWith(type + ".", StringComparison.OrdinalIgnoreCase)) continue;
			string suffix = p.Key.Substring(star + 2);
			if (suffix == "" ? gameObjects : field.EndsWith(suffix, StringComparison.OrdinalIgnoreCase)) return p.Value;
		}
		return null;
	}

	static string[] Words(string entryValues) { return entryValues.Split(':')[1].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries); }

	static int Count(string field)
	{
		if (ArrayCounts.TryGetValue(field, out int n)) return n;
		if (EntryValues.TryGetValue(field, out string ev)) return Words(ev).Length;
		if (ArrayEnums.TryGetValue(field, out string en))
		{
			Type e = GameHost.Game.GetType(en);
			if (e != null) return Enum.GetValues(e).Length;
		}
		return DefaultCount;
	}

	// A controller's fields (depth 0) are scene objects: one per field name (or per the spec's name=), shared by
	// fields of that name in other controllers; a GameObject or Transform field named like another controller
	// (ignoring case, '_', "Controller"/"Ctrl") is that controller's object, and one named like its own
	// controller is an object under it. Deeper fields (of placeholders' components) get their own object under
	// the owner.
	static GameObject Placeholder(string name, Component owner, int depth, bool isObject)
	{
		string own = Spec(owner, name, true);
		if (own == "^") return owner.transform.parent != null ? owner.transform.parent.gameObject : owner.gameObject;
		if (depth > 0) return NewObject(name, own, owner, depth);
		string named = (own ?? "").Split(' ', ';').FirstOrDefault(x => x.StartsWith("name="));
		string key = Norm(named == null ? name : named.Substring(5));
		foreach (var p in controllers)
		{
			if (Norm(p.Key.Name) != key) continue;
			if (p.Value == owner) return NewObject(name, own, owner, 1);
			if (isObject) return p.Value.gameObject;
		}
		if (shared.TryGetValue(key, out GameObject o) && o != null) return o;
		GameObject go = NewObject(name, own, owner, depth);
		shared[key] = go;
		return go;
	}

	static GameObject NewObject(string name, string spec, Component owner, int depth)
	{
		string[] segments = (spec ?? "").Split(';');
		bool prefab = segments[0].Split(' ').Contains("prefab");
		var go = new GameObject(name);
		if (!prefab && depth > 0) go.transform.SetParent(owner.transform, false);
		Shape(go, segments[0], owner, depth);
		foreach (string child in segments.Skip(1))
		{
			string[] kv = child.Split(new[] { ':' }, 2), path = kv[0].Trim().Split('/');
			Transform at = go.transform; // "a/b: ..." puts b under the child a
			foreach (string p in path.Take(path.Length - 1))
			{
				Transform t = at.Find(p);
				if (t == null) { t = new GameObject(p).transform; t.SetParent(at, false); }
				at = t;
			}
			Shape(new GameObject(path.Last()), kv.Length > 1 ? kv[1] : "", owner, depth).transform.SetParent(at, false);
		}
		if (prefab) PlayerLoop.MakeAsset(go);
		return go;
	}

	// "prefab" is read by NewObject.
	static GameObject Shape(GameObject go, string tokens, Component owner, int depth)
	{
		foreach (string x in tokens.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
		{
			if (x == "prefab") continue;
			if (x == "inactive") go.SetActive(false);
			else if (x.StartsWith("tag=")) go.tag = x.Substring(4);
			else if (x.StartsWith("name=")) go.name = x.Substring(5) + go.name.Substring(go.name.IndexOf('[') < 0 ? go.name.Length : go.name.IndexOf('['));
			else if (x.StartsWith("parent="))
			{
				string[] of = x.Substring(7).Split('.'); // field, or Type.field of another controller
				Component o = of.Length > 1 ? controllers[GameHost.GameType(of[0])] : owner;
				go.transform.SetParent(Placeholder(of.Last(), o, of.Length > 1 ? 0 : depth, true).transform, false);
			}
			else if (x.StartsWith("at=")) go.transform.localPosition = Vector(x.Substring(3));
			else if (x.IndexOf('.') > 0 && x.Contains('='))
			{
				string[] kv = x.Split(new[] { '=' }, 2);
				int dot = kv[0].LastIndexOf('.');
				Type t = GameHost.GameType(kv[0].Substring(0, dot));
				FieldInfo f = t.GetField(kv[0].Substring(dot + 1));
				object value = f.FieldType.IsEnum ? Enum.Parse(f.FieldType, kv[1]) : f.FieldType == typeof(Vector3) ? Vector(kv[1])
					: f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0)
					: System.Convert.ChangeType(kv[1], f.FieldType, System.Globalization.CultureInfo.InvariantCulture);
				Component c = go.GetComponent(t);
				if (c != null) f.SetValue(c, value);
				else Add(go, t, depth, added => f.SetValue(added, value)); // set before its other fields are filled
			}
			else
			{
				Type t = GameHost.GameType(x);
				if (t == null) Console.WriteLine("[host] no component type " + x);
				else if (go.GetComponent(t) == null) Add(go, t, depth);
			}
		}
		return go;
	}

	static Vector3 Vector(string xyz)
	{
		float[] n = xyz.Split(',').Select(v => float.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
		return new Vector3(n[0], n[1], n[2]);
	}

	static Component Add(GameObject go, Type t, int depth, Action<Component> set = null)
	{
		Component c = go.AddComponent(t);
		// a UI button or toggle comes with its Image, as Unity makes them
		if (c is UnityEngine.UI.Selectable && go.GetComponent<UnityEngine.UI.Image>() == null) go.AddComponent<UnityEngine.UI.Image>();
		set?.Invoke(c);
		if (t.Assembly == GameHost.Game) Fill(c, c, depth + 1);
		return c;
	}

	static string Norm(string s)
	{
		s = s.Replace("_", "").ToLowerInvariant();
		foreach (string suffix in new[] { "controller", "ctrl" })
			if (s.EndsWith(suffix) && s.Length > suffix.Length) s = s.Substring(0, s.Length - suffix.Length);
		return s;
	}
}
