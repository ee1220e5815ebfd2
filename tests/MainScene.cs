// Test fixture: plays the host for the Main scene. Builds what the Boot scene leaves alive (GameData,
// sounds, ads, review ...), the Main scene's objects, and the prefabs and art its code loads through
// Resources, with the tags, child names and components the code's loader attributes ask for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Models;
using V = Views;
using C = Controllers;

/// <summary>
/// Builds, for tests, the objects the game's Boot and Main scenes would hold, and finds them again.
/// Build needs its steps in order: Boot makes the long-lived objects, Prefabs registers prefabs and
/// sprite art as Resources, and a LevelLoading handler runs Scene whenever a level named "Main"
/// loads. Every object comes from Node, which walks or creates a slash-separated path and adds
/// components chosen by single-letter flags. Boot and Scene build under an inactive container and
/// then call Activate, so each Awake can see its siblings. Accessors such as StageManager, Se and
/// Bgm search by tag and name on every call instead of holding references, so they return the
/// objects of the latest load.
/// </summary>
public static class MainScene
{
	/// <summary>
	/// Sound effect names. Sounds gives each one a PlaySe child of the "Se" object with a
	/// half-second clip, which is how Se(name) finds it.
	/// </summary>
	static readonly string[] ses = { "BlackEndHandCuffs", "BlackEndKnock", "BlackEndOpenTheDoor", "BlackEndRun", "BlackMeterFull",
		"BossPunch", "BossShine", "BrokenBuilding", "Buy", "ChallengeFail", "ChallengeFail2", "ChallengeSuccess", "ChallengeSuccess2",
		"Click", "Don'tBuy", "ItemPickUp", "OpenCard", "Return", "ScreenShot", "Siren", "StartChallenge", "Text" };
	/// <summary>
	/// Music names. Sounds gives each a zero-length looping clip and turns off playOnStart, so none
	/// starts by itself.
	/// </summary>
	static readonly string[] bgms = { "BlackEnd", "EndSelect", "Fever", "Prologue", "Stage1_2", "Stage3_4", "Stage5_6", "Stage_To_Stage", "WhiteEnd" };
	/// <summary>
	/// Tags of the four RemoteAdVisibleChecker objects that Boot creates; SetRemoteAd addresses
	/// them by these tags.
	/// </summary>
	static readonly string[] remoteAds = { "RemoteAdShare", "RemoteAdVideo", "RemoteAdWall", "RemoteAdCampaignAndroid" };

	/// <summary>After Host.Begin(): the Boot objects (if not there yet), the prefabs and art, then loads "Main"
	/// as Boot does (one frame: the Boot objects start, the Main scene is built and awake, OnLevelWasLoaded is
	/// sent; any later LoadLevel("Main") builds it again). The Main scene has not started yet: set up the player
	/// (e.g. SkipTutorials) or remote statuses (SetRemoteAd) before stepping frames.</summary>
	public static void Build(bool skipTutorials = false)
	{
		// Boot does nothing when an object tagged "Se" already exists, so a second Build in the
		// same run keeps the first Boot objects.
		Boot();
		// Prefabs are registered before the level loads, so they are in place before any Main
		// scene object starts.
		Prefabs();
		// The handler is added before LoadLevel so that it sees this load.
		Engine.LevelLoading += name => { if (name == "Main") Scene(); };
		Application.LoadLevel("Main");
		// This step performs the load. SkipTutorials runs after it and before any further frame,
		// so the flags are set before the Main scene's objects start.
		Engine.Step(1f / 60f);
		if (skipTutorials) SkipTutorials();
	}

	/// <summary>
	/// DialogCanvas reads .transform from the found object directly, so it needs a built scene.
	/// Tagged returns null when no object carries the tag.
	/// </summary>
	public static GameData GameData { get { return GameData.SharedInstance; } }
	public static Player Player { get { return GameData.SharedInstance.player; } }
	public static C.StageManager StageManager { get { return Tagged<C.StageManager>("StageManager"); } }
	public static C.ChallengeManager ChallengeManager { get { return Tagged<C.ChallengeManager>("ChallengeManager"); } }
	public static Transform DialogCanvas { get { return GameObject.FindGameObjectWithTag("DialogCanvas").transform; } }
	/// <summary>The stage StageManager instantiated (null before the first frame).</summary>
	public static V.Stage Stage { get { return UnityEngine.Object.FindObjectOfType<V.Stage>(); } }
	/// <summary>
	/// Gathers every V.Staff object found in the scene at the time of the call.
	/// </summary>
	public static V.Staff[] Staff { get { return UnityEngine.Object.FindObjectsOfType<V.Staff>(); } }
	/// <summary>
	/// Se and Bgm match by object name under the "Se"/"Bgm" roots; for example Se("Click") returns
	/// the PlaySe that Sounds made for "Click".
	/// </summary>
	public static PlaySe Se(string name) { return Named<PlaySe>("Se", name); }
	public static PlayBgm Bgm(string name) { return Named<PlayBgm>("Bgm", name); }

	/// <summary>The component T on the (first active) object tagged so.</summary>
	public static T Tagged<T>(string tag) where T : Component
	{
		// When no object carries the tag, the result is null and T is not looked for.
		var go = GameObject.FindGameObjectWithTag(tag);
		return go == null ? null : go.GetComponent<T>();
	}

	/// <summary>What the scene sets in a RemoteAdVisibleChecker (tags RemoteAdShare, RemoteAdVideo, RemoteAdWall, RemoteAdCampaignAndroid).</summary>
	public static void SetRemoteAd(string tag, bool status)
	{
		// Host.Set writes the "status" field by reflection, searching base types as well, so a
		// private or inherited field works.
		Host.Set(Tagged<RemoteAdVisibleChecker>(tag), "status", status);
	}

	/// <summary>A player past the prologue and all tutorials.</summary>
	public static void SkipTutorials()
	{
		// The chained assignment sets all four flags to true.
		Player.prologue = Player.tutorial = Player.tutorialFever = Player.tutorialCollection = true;
	}

	static T Named<T>(string tag, string name) where T : Component
	{
		// The true argument includes inactive children. The first match by name across all roots
		// with the tag wins; otherwise the result is null.
		foreach (var root in GameObject.FindGameObjectsWithTag(tag))
		{
			foreach (var c in root.GetComponentsInChildren<T>(true))
			{
				if (c.name == name) return c;
			}
		}
		return null;
	}

	// ---- builders ----

	/// <summary>Finds or makes (outside the scene, or under a parent) the objects along "A/B/Name:flags" and adds
	/// components. A name starting with '!' is inactive. Flags: I Image, T Text, L TextLocalize (+Text, id LabelValue),
	/// B Button, O Outline, S ScrollRect with a Content child, C Canvas, A Animator, F/W/N Facebook/Twitter/Line button.</summary>
	public static GameObject Node(GameObject parent, string spec, params Type[] components)
	{
		// parts[0] is the path and parts[1], if present, holds the flag letters. For example
		// "Background/Text:T" walks or creates Background, then Text, and adds a Text to the last
		// node.
		var parts = spec.Split(':');
		var go = parent;
		foreach (var segment in parts[0].Split('/'))
		{
			// The '!' marker is stripped before matching, so "!Group" reuses an existing child
			// named "Group".
			var name = segment.TrimStart('!');
			GameObject next = null;
			if (go != null)
			{
				// Only direct children of the current node are searched, and the first child with
				// that name is taken.
				for (int i = 0; i < go.transform.childCount && next == null; i++)
				{
					if (go.transform.GetChild(i).name == name) next = go.transform.GetChild(i).gameObject;
				}
			}
			if (next == null)
			{
				// With no current node (a null parent on the first segment) a new object is always
				// made; otherwise it is parented under the current node with worldPositionStays
				// false.
				next = Engine.CreatePrefab(name);
				if (go != null) next.transform.SetParent(go.transform, false);
			}
			// A found object is also deactivated when its segment has '!'. Node never reactivates
			// anything.
			if (segment.StartsWith("!")) next.SetActive(false);
			go = next;
		}
		// Letters are applied in order and unknown letters are ignored, so "IB" adds an Image and
		// then a Button.
		foreach (var flag in parts.Length > 1 ? parts[1] : "")
		{
			switch (flag)
			{
				case 'I': Add(go, typeof(Image)); break;
				case 'T': Add(go, typeof(Text)); break;
				// The TextLocalize gets the defaultId "LabelValue". Callers such as the failed
				// dialogs in Prefabs overwrite it afterwards.
				case 'L': Host.Set(Add(go, typeof(TextLocalize)), "defaultId", "LabelValue"); break;
				case 'B': Add(go, typeof(Button)); break;
				case 'O': Add(go, typeof(Outline)); break;
				case 'C': Add(go, typeof(Canvas)); break;
				case 'A': Add(go, typeof(Animator)); break;
				case 'F': Add(go, typeof(FacebookButton)); break;
				case 'W': Add(go, typeof(TwitterButton)); break;
				case 'N': Add(go, typeof(LineButton)); break;
				// Also makes or reuses a "Content" child and sets its transform as the scroll
				// content; the cast requires that transform to be a RectTransform.
				case 'S': ((ScrollRect)Add(go, typeof(ScrollRect))).content = (RectTransform)Node(go, "Content").transform; break;
			}
		}
		// Extra component types are added after the flags.
		foreach (var t in components) Add(go, t);
		return go;
	}

	static Component Add(GameObject go, Type t)
	{
		// Get-or-add means building the same node twice does not add a second component of that
		// type.
		return go.GetComponent(t) ?? go.AddComponent(t);
	}

	static T Comp<T>(GameObject parent, string spec, params Type[] more) where T : Component
	{
		// T is added first, then the extras, and the T on the path's last node is returned.
		return Node(parent, spec, new[] { typeof(T) }.Concat(more).ToArray()).GetComponent<T>();
	}

	static GameObject Tag(GameObject go, string tag)
	{
		go.tag = tag;
		return go;
	}

	/// <summary>A prefab at Resources path "Prefabs/name" with component main and the given children.</summary>
	static GameObject Prefab(string name, Type main, params string[] children)
	{
		// The resource key uses root.name, which has the flags split off; for example "Stage01:C"
		// registers as "Prefabs/Stage01".
		var root = Node(null, name, main);
		Engine.AddResource("Prefabs/" + root.name, root);
		foreach (var child in children) Node(root, child);
		return root;
	}

	/// <summary>A dialog prefab: the dialog (and a ScreenShot where the code takes one) with its children under "Background".</summary>
	static GameObject Dialog(Type main, params string[] children)
	{
		// Each child path gets "Background/" in front, and the dialog type's name becomes the
		// prefab name; for example V.ChallengeStart registers as "Prefabs/ChallengeStart".
		var root = Prefab(main.Name, main, children.Select(c => "Background/" + c).ToArray());
		// A ScreenShot is added for SnsScreenShotDialog and its subclasses, and for
		// SnsDropItemDialog by exact type.
		if (typeof(V.SnsScreenShotDialog).IsAssignableFrom(main) || main == typeof(V.SnsDropItemDialog)) root.AddComponent<V.ScreenShot>();
		// Makes sure "Background" exists even when no children are given.
		Node(root, "Background");
		return root;
	}

	public static Sprite Sprite(string name)
	{
		// An 8×8 texture with a full-size rect passes Sprite.Create's bounds check (xMax 8 is not
		// above width 8). At 100 pixels per unit, SpriteRenderer.bounds makes such a sprite 0.08
		// units square before scale.
		var texture = new Texture2D(8, 8) { name = name };
		var sprite = UnityEngine.Sprite.Create(texture, new Rect(0f, 0f, 8f, 8f), new Vector2(0.5f, 0.5f));
		sprite.name = name;
		return sprite;
	}

	/// <summary>Art as the project keeps it under Resources: an object with a SpriteRenderer at folder/name.</summary>
	static void SpriteAsset(string folder, string name)
	{
		// Each asset is its own object registered at folder/name; for example
		// "TexturePrefabs/Balloons" and "balloon01" give "TexturePrefabs/Balloons/balloon01".
		var go = Engine.CreatePrefab(name);
		go.AddComponent<SpriteRenderer>().sprite = Sprite(name);
		Engine.AddResource(folder + "/" + name, go);
	}

	static void Art(string folder, IEnumerable rows, params string[] fields)
	{
		foreach (var row in rows)
		{
			foreach (var field in fields)
			{
				// The field is read by reflection as a public instance field of the row's runtime
				// type.
				var value = row.GetType().GetField(field).GetValue(row);
				// A field holds either one string or a sequence of strings, such as animation
				// frames. A single string is wrapped in a one-element array so it is not iterated
				// as characters.
				foreach (var name in value as string == null ? (IEnumerable<string>)value : new[] { (string)value })
				{
					// Null or empty names are skipped, so a row without that image adds nothing.
					if (!string.IsNullOrEmpty(name)) SpriteAsset(folder, name);
				}
			}
		}
	}

	/// <summary>Builds children of an inactive root, then activates it so that every Awake finds the others
	/// (as a loaded scene does), and makes the children roots.</summary>
	static void Activate(GameObject root, bool keep)
	{
		// The whole tree is activated in one step so that every Awake can see its siblings; the
		// children are detached only afterwards.
		root.SetActive(true);
		var children = new List<Transform>();
		// The children are copied to a list first, because detaching each one from root would
		// shift the child indices during the loop.
		for (int i = 0; i < root.transform.childCount; i++) children.Add(root.transform.GetChild(i));
		foreach (var child in children)
		{
			child.SetParent(null, false);
			// Boot passes keep so its objects survive loading Main. The Main scene's objects are
			// not marked.
			if (keep) UnityEngine.Object.DontDestroyOnLoad(child.gameObject);
		}
		// Once its children are roots, the empty container is destroyed.
		UnityEngine.Object.Destroy(root);
	}

	static GameObject Container(string name)
	{
		var root = new GameObject(name);
		// The container starts inactive so that no component added beneath it wakes before
		// Activate.
		root.SetActive(false);
		return root;
	}

	// ---- what the Boot scene leaves alive ----

	/// <summary>The objects the Boot scene leaves alive (DontDestroyOnLoad): GameData (unless one is there), Localize,
	/// analytics, social services, store, notifications, ads, the "Se" and "Bgm" sounds, Review, Interstitial ...</summary>
	public static void Boot()
	{
		// The "Se" object stands for the whole Boot set: if it exists, nothing is built again.
		if (GameObject.FindGameObjectWithTag("Se") != null) return;
		var root = Container("Boot");
		// GameData is built only when none exists yet, for example one from an earlier Build; its
		// tag is what lets this check find it.
		if (GameObject.FindGameObjectWithTag("GameData") == null) Tag(Node(root, "GameData", typeof(GameData), typeof(UnityUtility.DontDestroyOnLoadObject)), "GameData");
		Node(root, "Localize", typeof(Localize));
		Node(root, "GoogleAnalytics", typeof(GoogleAnalytics));
		Node(root, "SocialServices", typeof(SocialServices));
		Node(root, "AndroidStoreManager", typeof(AndroidStoreManager));
		Node(root, "Notification", typeof(Notification));
		Node(root, "UnityAdsNetwork", typeof(UnityAdsNetwork)).GetComponent<UnityAdsNetwork>().androidSettings = new UnityAdsNetwork.Settings { gameId = "1" };
		// Sound effects get 0.5-second clips and music gets zero-length looping clips; see Sounds.
		Sounds(Tag(Node(root, "Se"), "Se"), ses, typeof(PlaySe), 0.5f);
		Sounds(Tag(Node(root, "Bgm"), "Bgm"), bgms, typeof(PlayBgm), 0f);
		Tag(Node(root, "Review", typeof(Review)), "Review");
		var interstitial = Tag(Node(root, "Interstitial", typeof(Ad.Interstitial)), "Interstitial").GetComponent<Ad.Interstitial>();
		foreach (var field in new[] { "startPrefab", "restorePrefab", "movePrefab" })
		{
			// Each of the three prefab fields gets its own AutoDestroyInterstitial, made outside
			// the Boot container, so Activate neither moves nor marks it.
			Host.Set(interstitial, field, Node(null, field, typeof(Ad.AutoDestroyInterstitial)).GetComponent<Ad.AutoDestroyInterstitial>());
		}
		Tag(Node(root, "IconManager", typeof(Ad.IconManager)), "IconManager");
		Tag(Node(root, "AppList", typeof(AppList)), "AppList");
		foreach (var tag in remoteAds) Tag(Node(root, tag, typeof(RemoteAdVisibleChecker)), tag);
		Activate(root, true);
	}

	static void Sounds(GameObject parent, string[] names, Type type, float seconds)
	{
		foreach (var name in names)
		{
			var sound = Node(null, "Sound" + name, typeof(AudioSource)).GetComponent<AudioSource>();
			// The sample count is seconds × 44100, so 0.5 s gives 22050 samples and 0 s gives an
			// empty clip; the clip is mono at 44100 Hz and not streamed.
			sound.clip = AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
			// Only zero-length clips loop, which here means all music and no sound effect.
			sound.loop = seconds == 0f;
			var play = Node(parent, name, type).GetComponent(type);
			// soundPrefab is the template AudioSource object made outside the Boot container.
			Host.Set(play, "soundPrefab", sound.gameObject);
			if (play is PlayBgm) Host.Set(play, "playOnStart", false);
		}
	}

	// ---- the Main scene ----

	static void Scene()
	{
		var root = Container("Main");
		// With orthographic size 5, Camera.WorldToViewportPoint maps world (0,0,5) to viewport y
		// 0.5 + 5/10 = 1 at depth 10, so world z -5..5 spans the screen height.
		var cam = Tag(Node(root, "Main Camera", typeof(Camera)), "MainCamera");
		cam.transform.position = new Vector3(0f, 10f, 0f);
		// A 90° rotation about x turns the camera's forward axis to point straight down at y = 0.
		cam.transform.rotation = Quaternion.AngleAxis(90f, Vector3.right);
		Tag(Node(root, "EventSystem", typeof(UnityEngine.EventSystems.TouchInputModule)), "EventSystem");
		// The floor the staff walk on: wider than the camera's view (x -2.8..2.8, z -5..5), so that carried staff leave it.
		var floor = Tag(Node(root, "Floor", typeof(MeshFilter)), "MovableArea");
		// The mesh is a 12 × 12 quad on y = 0 covering x -6..6 and z -4..8.
		floor.GetComponent<MeshFilter>().mesh.vertices = new[] { new Vector3(-6f, 0f, -4f), new Vector3(6f, 0f, -4f), new Vector3(-6f, 0f, 8f), new Vector3(6f, 0f, 8f) };
		floor.AddComponent<MovableArea>();
		var ground = floor.AddComponent<BoxCollider>();
		// A centre at z 2 and size 12 cover the same x -6..6, z -4..8 as the mesh, only 0.02 thick
		// in y.
		ground.center = new Vector3(0f, 0f, 2f);
		ground.size = new Vector3(12f, 0.02f, 12f);

		// StageBgm starts before StageManager: it must be listening when the first fade-in plays the stage music.
		Tag(Node(root, "StageBgm", typeof(C.StageBgm)), "StageBgm");
		Tag(Node(root, "StageManager", typeof(C.StageManager)), "StageManager");
		Node(root, "FeverLight", typeof(C.FeverLight));
		var challenge = Tag(Node(root, "ChallengeManager", typeof(C.ChallengeManager)), "ChallengeManager");
		// Adds an inactive Image child named Black under ChallengeManager.
		Node(challenge, "!Black:I");
		// The interstitial is made outside the container, so it is not activated with the scene.
		Host.Set(challenge.GetComponent<C.ChallengeManager>(), "videoFailedInterstitialPrefab",
			Node(null, "VideoFailedInterstitial", typeof(Miveno.GoogleAds.GoogleAdsInterstitialAd)).GetComponent<Miveno.GoogleAds.GoogleAdsInterstitialAd>());

		var canvas = Node(root, "Canvas:C");
		Node(canvas, "Header", typeof(V.Header));
		foreach (var child in new[] { "RepeatCount:L", "StageName:T", "BpLabel:L", "SalesMeterCurrent:I" }) Node(canvas, "Header/" + child);
		Node(canvas, "CenterGraph", typeof(CenterGraph));
		foreach (var child in new[] { "BlackMeter:I", "WhiteMeter:I", "BlackCrane:I", "WhiteCrane:I" }) Node(canvas, "CenterGraph/" + child);
		Node(canvas, "HeaderExpLabel/expLabel:L");
		Node(canvas, "HeaderExpLabel", typeof(HeaderExpLabel));
		Node(canvas, "FeverBalloon/Image/Text:T");
		Node(canvas, "FeverBalloon/Image:I");
		Node(canvas, "FeverBalloon", typeof(V.FeverBalloon));
		Node(canvas, "FeverLogo", typeof(C.FeverLogo));
		// The Image is disabled at build time, so the overlay starts hidden.
		Tag(Node(canvas, "ClickFailBlack:I"), "ClickFailBlack").GetComponent<Image>().enabled = false;

		var footer = Node(canvas, "Footer");
		Tag(Node(footer, "AffaireButton:B", typeof(V.AffaireButton)), "FooterAffaire");
		foreach (var child in new[] { "Image:I", "Count1:I", "Count2:I", "Count3:I" }) Node(footer, "ChallengeButton/" + child);
		// The Image and Count children already exist when the ChallengeButton component is added
		// to the same node.
		var challengeButton = Comp<V.ChallengeButton>(footer, "ChallengeButton:B");
		Host.Set(challengeButton, "normal", Sprite("challenge_normal"));
		Host.Set(challengeButton, "zero", Sprite("challenge_zero"));
		Node(footer, "BlackcardButton/New:I");
		Node(footer, "BlackcardButton:B", typeof(V.BlackcardButton));
		Node(footer, "SnsButton:B", typeof(SnsButton));
		Node(footer, "WallButton/Image:I");
		Node(footer, "WallButton:B", typeof(V.WallButton));
		Node(footer, "ReviewButton:B", typeof(ReviewButton));
		Node(footer, "VideoAdButton:B", typeof(VideoAdButton));
		Node(footer, "ForceResetButton/Image:I");
		Node(footer, "ForceResetButton:B", typeof(V.ForceResetButton));

		var story = Node(canvas, "RandomStoryController");
		Tag(Node(story, "RandomStory"), "RandomStory");
		foreach (var child in new[] { "LeftFace:I", "RightFace:I", "Text:T", "LeftName:T", "RightName:T" }) Node(story, "RandomStory/Group/" + child);
		Node(story, "RandomStory", typeof(V.RandomStory));
		story.AddComponent<C.RandomStory>();
		var main = Tag(Node(canvas, "MainStory"), "MainStory");
		// Each path starts with "!Group", so Group is inactive; Next is also inactive inside it.
		foreach (var child in new[] { "Black:I", "CenterImage:I", "Text:T", "!Next:B" }) Node(main, "!Group/" + child);
		main.AddComponent<C.MainStory>();

		Tutorial(canvas, "Tutorial", typeof(C.Tutorial), typeof(V.Tutorial));
		Node(canvas, "Tutorial/Boss:I");
		Tutorial(canvas, "TutorialFever", typeof(C.TutorialFever), typeof(V.TutorialFever));
		Tutorial(canvas, "TutorialCollection", typeof(C.TutorialCollection), typeof(V.TutorialCollection));
		// The S flag gives Scroll a Content child, and both sit under an inactive Group.
		Node(canvas, "DebugWindow/!Group/Scroll:S");
		Node(canvas, "DebugWindow/ShowButton:B");
		Node(canvas, "DebugWindow", typeof(C.DebugWindow));

		Tag(Node(root, "DialogCanvas:C"), "DialogCanvas");
		Tag(Node(root, "FadeCanvas/ScreenFade:I", typeof(V.ScreenFade)), "ScreenFade");
		// keep is false, so the Main objects are left unmarked; a later load of "Main" makes a
		// fresh set through the LevelLoading handler.
		Activate(root, false);
	}

	static void Tutorial(GameObject canvas, string name, Type controller, Type view)
	{
		// Background gets both an Image and a Button.
		Node(canvas, name + "/Background:IB");
		Node(canvas, name + "/Background/Text:T");
		// The view starts first (it hides the slides its controller then shows).
		Node(canvas, name, view, controller);
	}

	// ---- prefabs and art (Resources) ----

	/// <summary>Registers the prefabs (Prefabs/...) and art (TexturePrefabs/...) the game loads through Resources.</summary>
	public static void Prefabs()
	{
		// A GameData object made outside any container and registered as a prefab, separate from
		// the one Boot builds.
		var game = Tag(Node(null, "GameData", typeof(GameData), typeof(UnityUtility.DontDestroyOnLoadObject)), "GameData");
		Engine.AddResource("Prefabs/GameData", game);

		// One stage prefab per row of the stage table, numbered with two digits: row 1 gives
		// "Stage01" and row 12 gives "Stage12".
		for (int i = 1; i <= GoogleFu.Stage.Instance.Rows.Count; i++)
		{
			var stage = Prefab("Stage" + i.ToString("00") + ":C", typeof(V.Stage), "FeverClockPost", "!HeadLight:I");
			Node(stage, "StaffGenerator", typeof(C.StaffGenerator));
			for (int e = 0; e < 3; e++)
			{
				// Three Entry points at local x and z of -1, 0 and 1 (e - 1 for e = 0..2).
				Tag(Node(stage, "Entry" + e), "Entry").transform.localPosition = new Vector3(e - 1f, 0f, e - 1f);
			}
			Node(stage, "Boss/Balloon:I", typeof(V.StageBossBalloon));
			// The Boss node gets an Image, a Canvas and a StageBoss, whose sprites array holds two
			// frames.
			Host.Set(Comp<V.StageBoss>(stage, "Boss:IC"), "sprites", new[] { Sprite("boss01"), Sprite("boss02") });
		}
		Prefab("FeverClock:A", typeof(Animator));
		// Add finds the Transform every object already has, so this prefab gets no new component.
		Prefab("FeverLight", typeof(Transform));
		Prefab("FeverLogo", typeof(V.FeverLogo), "Logo:I");

		var staff = Prefab("Staff", typeof(V.Staff), "Body:A", "!Balloon:I");
		// The staff's animator controller: a surprised staff starts carrying, a failed one gets up again.
		Engine.AddAnimatorTransition("Surprise", "Carry", 0.5f);
		Engine.AddAnimatorTransition("Fail", "Idle", 1f);
		// The five corner points under Body/Image are created before Image gets its components on
		// the following lines.
		foreach (var corner in new[] { "Center", "TopLeft", "TopRight", "BottomLeft", "BottomRight" }) Node(staff, "Body/Image/" + corner);
		Node(staff, "Body", typeof(V.ScaleDirection));
		Comp<Image>(staff, "Body/Image:I", typeof(V.StaffAnimationSkinning), typeof(V.ImagePoints)).sprite = Sprite("00_idle");

		// The share buttons (Facebook, Twitter and Line from flags F, W and N, plus Ok) are
		// appended to several dialogs.
		var sns = new[] { "Facebook:F", "Twitter:W", "Line:N", "Ok:B" };
		// The second page's label shows the current and next percentages and the bankruptcy BP.
		foreach (var failed in new[] { Dialog(typeof(V.StaffFailed), new[] { "FailedImage:I", "!NextLabel:L", "CauseLabel:LO", "OkLabel:L", "Banner:I" }.Concat(sns).ToArray()),
			Dialog(typeof(V.ChallengeFailed), new[] { "FailedImage:I", "!NextLabel:L", "CauseLabel:L", "OkLabel:L", "Banner:I" }.Concat(sns).ToArray()) })
			Host.Set(failed.transform.Find("Background/NextLabel").GetComponent<TextLocalize>(), "defaultId", "FailedNext");
		Dialog(typeof(V.ChallengeStart), "remainLabel:L", "Ok:B", "Cancel:B");
		Dialog(typeof(V.ChallengeConfirm), "TitleLabel:L", "SerifLabel:L", "SuccessLabel:L", "BonusLabel:L", "ChallengeImage:I", "Ok:B", "Cancel:B");
		Dialog(typeof(V.ChallengeCancel), "Ok:B", "Cancel:B");
		Dialog(typeof(V.ChallengeManufacture), "Arrow:I", "StaffLabel:T", "TitleLabel:L", "ChallengeImage:I", "Ok:B");
		Dialog(typeof(V.ChallengeSucceed), "BonusLabel:L", "!Light:I", "Ok:B");
		Dialog(typeof(V.ChallengeRecovery), "RecoverLabel:L", "Purchase:B", "Video:B", "Close:B");
		Dialog(typeof(V.CollectionDetailDialog), new[] { "titleLabel:L", "descriptionLabel:L", "seriesLabel:L", "DetailImage:I" }.Concat(sns).ToArray());
		Dialog(typeof(V.CollectionLockDialog), "hintLabel2:L", "lockTitleLabel:L", "!Review:B", "Ok:B");
		Dialog(typeof(V.AndroidAlreadyOwnedDialog), "Ok:B");
		Dialog(typeof(V.ForceResetDialog), "!Light:I", "Ok:B", "Cancel:B");
		var snsDialog = Dialog(typeof(V.SnsDialog), new[] { "ShareImage:I" }.Concat(sns).ToArray());
		// On the share dialog each of these buttons also carries SnsFever and SnsCollection; Node
		// reuses the nodes already made from the sns list.
		foreach (var button in new[] { "Facebook", "Twitter", "Line" }) Node(snsDialog, "Background/" + button, typeof(V.SnsFever), typeof(V.SnsCollection));
		Dialog(typeof(V.SnsDropItemDialog), "ShareImage:I", "Facebook:F", "Twitter:W", "Ok:B");
		Prefab("SnsDropItem", typeof(V.SnsDropItem), "Image:IB");
		Prefab("EndingSelect", typeof(V.EndingSelect), "White:IB", "Black:IB", "!Lock:I", "Block:I", "!Group");
		Prefab("DebugItem:B", typeof(V.DebugItem), "Text:T");

		// The Campaign child is inactive and gets a Button and a Twitter button; Back is inactive
		// too.
		var affaire = Prefab("Affaire", typeof(C.Affaire), "NewStaffLabel:T", "NumberOfStaffLabel:T", "InstructionLabel:T", "headerLabel:T",
			"!Back:B", "Menu/NewStaffButton:B", "Menu/AddStaffButton:B", "Menu/ChallengeButton:B", "Menu/BuyButton:B", "Close:B", "!Campaign:BW");
		// Three inactive scroll pages, each with its own Content child and view.
		Node(affaire, "!NewStaff:S", typeof(V.NewStaff));
		Node(affaire, "!AddStaff:S", typeof(V.AddStaff));
		Node(affaire, "!Challenge:S", typeof(V.Challenge));
		ListItem(Prefab("NewStaffListItem:B", typeof(V.NewStaffListItem), "Group", "Image:I", "Title:T", "Description:T", "Face:I", "Seal:I", "Price:L", "Sales:L"));
		ListItem(Prefab("AddStaffListItem:B", typeof(V.AddStaffListItem), "Background:I", "Seal:I", "Price:L", "Description:L", "Group"));
		ListItem(Prefab("ChallengeListItem:B", typeof(V.ChallengeListItem), "Background:I", "Display:I", "Description:T", "Seal:I", "Price:L", "Group"));
		var collection = Prefab("Collection", typeof(C.Collection), "BarLabel:T", "Scroll:S", "Close:B");
		// Collection carries its controller and view on one root, and so does InAppPurchase below.
		collection.AddComponent<V.Collection>();
		var card = Prefab("CollectionListItem:B", typeof(V.CollectionListItem), "Image:I").GetComponent<V.CollectionListItem>();
		Host.Set(card, "lockSprite", Sprite("card_lock"));
		Host.Set(card, "defaultSprite", Sprite("card_default"));
		Prefab("InAppPurchase", typeof(C.InAppPurchase), "Scroll:S", "Close:B").AddComponent<V.InAppPurchase>();
		Host.Set(Prefab("InAppPurchaseListItem:IB", typeof(V.InAppPurchaseListItem), "Exp:T", "Price:T", "Title:T").GetComponent<V.InAppPurchaseListItem>(),
			"normalSprite", Sprite("iap_normal"));

		// Idle art for each staff row, named by row position: the first row gives "01_idle".
		foreach (var row in GoogleFu.Staff.Instance.Rows) SpriteAsset("TexturePrefabs/Staffs", (GoogleFu.Staff.Instance.Rows.IndexOf(row) + 1).ToString("00") + "_idle");
		SpriteAsset("TexturePrefabs/Balloons", "balloon01");
		SpriteAsset("TexturePrefabs/PresidentBalloons", "president01");
		SpriteAsset("TexturePrefabs/FeverPresidentBalloons", "feverpresident01");
		Art("TexturePrefabs/Story/Main", GoogleFu.StoryMain.Instance.Rows, "_bgname");
		// Every GoogleFu type named like Stage<digits>_<digits> is read as a random-story table,
		// through its Instance property and Rows field.
		foreach (var type in typeof(GoogleFu.Stage).Assembly.GetTypes().Where(t => t.Namespace == "GoogleFu" && Regex.IsMatch(t.Name, @"^Stage\d+_\d+$")))
		{
			var db = type.GetProperty("Instance").GetValue(null);
			Art("TexturePrefabs/Story/Random", (IEnumerable)type.GetField("Rows").GetValue(db), "_leftimagename", "_rightimagename");
		}
		Art("TexturePrefabs/StaffList", GoogleFu.Staff.Instance.Rows, "_normalimage", "_lockimage");
		Art("TexturePrefabs/StaffFails", GoogleFu.Staff.Instance.Rows, "_failedimage");
		Art("TexturePrefabs/ChallengeList", GoogleFu.Challenge.Instance.Rows, "_listimage");
		Art("TexturePrefabs/Challenge", GoogleFu.Challenge.Instance.Rows, "_challengeimage", "_minichallengeimage", "_failedimage");
		Art("TexturePrefabs/CollectionList", GoogleFu.Collection.Instance.Rows, "_listimage");
		Art("TexturePrefabs", GoogleFu.Collection.Instance.Rows, "_detailimage");
		Art("TexturePrefabs/Sns", GoogleFu.SnsItems.Instance.Rows, "_animationframes", "_postimagename");
	}

	static void ListItem(GameObject item)
	{
		// GetComponent<V.ListItemBase> finds the list item view on each prefab, which then gets
		// both background sprites.
		var component = item.GetComponent<V.ListItemBase>();
		Host.Set(component, "openBackground", Sprite("list_open"));
		Host.Set(component, "closeBackground", Sprite("list_close"));
	}
}
