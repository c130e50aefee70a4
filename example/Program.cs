// The start: plays the engine's part as Unity would. It creates the BootLoader object (as the first scene
// does), then the objects named on the command line (Name[#Tag][@x,y,z]:Comp1,Comp2; a child as Parent/Child:Comp),
// fills their scripts' empty scene references as a scene would, runs the engine loop with scripted input,
// and prints the log, what the GUI drew, the levels asked for and the game model's state. See README, "Start".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

int frames = 60;
bool guiEach = false;
string level = null;
string data = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
string backend = Environment.GetEnvironmentVariable("GAME_BACKEND_URL") ?? "http://127.0.0.1:25278";
var specs = new List<string>();
var acts = new List<(int frame, string act)>();
var wires = new List<string>();
var watch = new List<string>();
var off = new List<string>();
var refs = new Dictionary<string, string>(); // Object.field -> object path, or "null" to leave it empty
var made = new List<GameObject>(); // objects from the command line
for (int i = 0; i < args.Length; i++)
	switch (args[i])
	{
		case "--frames": frames = int.Parse(args[++i]); break;
		case "--data": data = args[++i]; break;
		case "--backend": backend = args[++i]; break;
		case "--gui-each": guiEach = true; break;
		case "--level": level = args[++i]; break;
		case "--log": A.Log = true; break; // the game's own debug log
		case "--watch": watch.Add(args[++i]); break;
		case "--on": wires.Add(args[++i]); break;
		case "--off": off.Add(args[++i]); break;
		case "--ref": string[] rv = args[++i].Split('=', 2); refs[rv[0]] = rv[1]; break;
		case "--at": // --at F INPUT; F-G every frame from F to G; F,G,... at each
			string when = args[++i], act = args[++i];
			foreach (string[] fg in when.Split(',').Select(w => w.Split('-')))
				for (int f = int.Parse(fg[0]); f <= int.Parse(fg[^1]); f++) acts.Add((f, act));
			break;
		default: specs.Add(args[i]); break;
	}
if (specs.Count == 0) // the first screen: the splash screen and what it looks up
{
	specs.AddRange(new[] { "UIRoot:NavigationHelper", "UIRoot/Camera:Camera,UICamera", "GunGuiButtons:GunGuiButtons", "SplashScreen:SplashScreen,AudioSource" });
	off.AddRange(new[] { "SplashScreen/PanelToShow", "SplashScreen/Ralvirel", "SplashScreen/PanelLoading" });
	wires.AddRange(new[] { "PlayButton=SplashScreen.PlayClick", "PanelToShow=SplashScreen.SkipClick" });
}
if (data != null) { Directory.CreateDirectory(data); Engine.DataDir = data; }
BootLoader.RestApiServer = backend.TrimEnd('/');

Assembly game = typeof(BootLoader).Assembly;
Type TypeNamed(string n) => game.GetTypes().FirstOrDefault(t => (t.Name == n || t.FullName == n) && typeof(Component).IsAssignableFrom(t))
	?? throw new ArgumentException("no component type " + n);
GameObject Path(string path, bool create)
{
	Transform at = null;
	foreach (string part in path.Split('/'))
	{
		Transform next = at != null ? at.Find(part) : Engine.Objects.FirstOrDefault(g => g.name == part && g.transform.parent == null)?.transform;
		if (next == null && !create) return null;
		if (next == null) { var go = new GameObject(part); go.SetActive(false); go.transform.parent = at; made.Add(go); next = go.transform; }
		at = next;
	}
	return at.gameObject;
}

new GameObject("BootLoader", typeof(BootLoader));
Engine.Step(); // the first scene's frame: BootLoader sets paths, language and signs in
Console.WriteLine("BootLoader: data " + BootLoader.PersistentDataPath + ", language " + Localizer.currentLanguage + ", backend " + BootLoader.RestApiServer);
if (level != null) Engine.SetLoadedLevel(level); // the scene the objects stand in
foreach (string spec in specs.Concat(off))
{
	string[] p = spec.Split(':', 2), at = p[0].Split('@'), nt = at[0].Split('#');
	GameObject go = Path(nt[0], true);
	if (nt.Length > 1) go.tag = nt[1];
	if (at.Length > 1) go.transform.position = Vec(at[1]);
	if (p.Length > 1) foreach (string c in p[1].Split(',', StringSplitOptions.RemoveEmptyEntries)) go.AddComponent(TypeNamed(c));
}
// As a scene would, an empty reference an inspector shows (public or [SerializeField]) gets: the command line's
// object named like the field; else nothing if the script looks the object up itself (stores a found one in the
// field) or if the field's type names no one script (Component, an abstract class); else the one command-line object
// with that game script (a class not declared in stubs/); else a child object named after the field. An empty asset reference (texture, skin, clip, ...) gets a blank asset named after
// the field, an empty asset array 32 of them. Other arrays stay empty unless --ref gives a length.
string root = AppContext.BaseDirectory;
while (root != null && !Directory.Exists(root + "/stubs")) root = Directory.GetParent(root)?.FullName;
var standIns = root == null ? new HashSet<string>() : Directory.GetFiles(root + "/stubs", "*.cs", SearchOption.AllDirectories)
	.SelectMany(f => Regex.Matches(File.ReadAllText(f), @"\bclass\s+(\w+)").Select(m => m.Groups[1].Value)).ToHashSet();
string Callee(Module mo, byte[] il, int at) { try { return at >= 0 && il[at] is 0x28 or 0x6F ? mo.ResolveMethod(BitConverter.ToInt32(il, at + 1)).Name : null; } catch { return null; } }
// Does the script's IL (its nested types hold its coroutines and lambdas) store in the field a value it found:
// stfld not after ldnull, a copy of another field (ldfld) or a clone (Instantiate), or ldflda for an out argument?
bool Found(Module mo, byte[] il, int i) => il[i] == 0x7C || il[i] == 0x7D && il[i - 1] != 0x14 && (i < 5 || il[i - 5] != 0x7B
	&& (Callee(mo, il, i - 5) ?? (il[i - 5] == 0x74 ? Callee(mo, il, i - 10) : null)) != "Instantiate");
bool LooksUp(Type t, FieldInfo f) => t.GetNestedTypes(BindingFlags.NonPublic).Append(t)
	.SelectMany(n => n.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
	.Any(m => m.GetMethodBody()?.GetILAsByteArray() is byte[] il
		&& Enumerable.Range(1, Math.Max(0, il.Length - 5)).Any(i => BitConverter.ToInt32(il, i + 1) == f.MetadataToken && Found(m.Module, il, i)));
Array Many(Type et, int n, Func<int, object> one)
{
	Array a = Array.CreateInstance(et, n);
	for (int i = 0; i < n; i++) a.SetValue(one(i), i);
	return a;
}
object Asset(Type ft, string name)
{
	if (ft == typeof(Texture)) ft = typeof(Texture2D); // a texture asset is a 2D one
	if (ft.IsAbstract || ft.GetConstructor(Type.EmptyTypes) == null) return null;
	var asset = (UnityEngine.Object)Activator.CreateInstance(ft);
	asset.name = name;
	return asset;
}
object Placeholder(GameObject owner, Type ft, string name, bool looksUp)
{
	if (!typeof(UnityEngine.Object).IsAssignableFrom(ft)) return null;
	if (ft != typeof(GameObject) && !typeof(Component).IsAssignableFrom(ft)) return Asset(ft, name);
	bool isGo = ft == typeof(GameObject), concrete = isGo || !ft.IsAbstract && ft != typeof(Component) && ft != typeof(Behaviour) && ft != typeof(MonoBehaviour);
	GameObject named = made.Where(g => string.Equals(g.name, name, StringComparison.OrdinalIgnoreCase)).OrderBy(g => !Name(g).StartsWith(Name(owner) + "/")).FirstOrDefault();
	if (named != null && (isGo || named.GetComponent(ft) != null || concrete)) return isGo ? named : named.GetComponent(ft) ?? named.AddComponent(ft);
	if (looksUp) return null;
	Component[] have = isGo || standIns.Contains(ft.Name) || !typeof(MonoBehaviour).IsAssignableFrom(ft) ? new Component[0]
		: made.Select(g => g.GetComponent(ft)).Where(c => c != null).ToArray();
	if (have.Length == 1) return have[0];
	if (!concrete) return null;
	named = owner.transform.Find(name)?.gameObject;
	if (named == null) { named = new GameObject(name); named.transform.parent = owner.transform; }
	return isGo ? named : named.GetComponent(ft) ?? named.AddComponent(ft);
}
foreach (GameObject go in made.ToArray())
	foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
		for (Type t = mb.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				Type ft = f.FieldType, et = ft.GetElementType();
				bool shown = (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute));
				if (refs.TryGetValue(Name(go) + "." + f.Name, out string to)) // --ref Object.field=PATH|null|LENGTH
				{
					if (!shown || !typeof(UnityEngine.Object).IsAssignableFrom(et ?? ft)) // a scene sets only the object references it shows
						throw new ArgumentException("--ref " + Name(go) + "." + f.Name + ": not a public or [SerializeField] object reference");
					if (ft.IsArray && int.TryParse(to, out int n))
					{
						f.SetValue(mb, Many(et, n, i => Placeholder(go, et, f.Name + i, false)));
						continue;
					}
					GameObject o = to == "null" ? null : Path(to, false);
					f.SetValue(mb, o == null || ft == typeof(GameObject) ? o : o.GetComponent(ft));
					continue;
				}
				if (!shown) continue;
				if (ft.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(et) && et != typeof(GameObject) && !typeof(Component).IsAssignableFrom(et) && et != typeof(TextAsset)
					&& f.GetValue(mb) is not Array { Length: > 0 }) // missing art: blank assets
					f.SetValue(mb, Many(et, 32, i => Asset(et, f.Name + i)));
				else if (f.GetValue(mb) == null) f.SetValue(mb, Placeholder(go, ft, f.Name, LooksUp(t, f)));
			}
foreach (string w in wires) // --on BUTTON=Object.Method: a button's onClick as set in the scene
{
	string[] p = w.Split('=', 2); int dot = p[1].LastIndexOf('.');
	GameObject target = Path(p[1].Substring(0, dot), false), button = Engine.Objects.FirstOrDefault(g => g.name == p[0] || Name(g) == p[0]);
	string method = p[1].Substring(dot + 1);
	MonoBehaviour mb = target?.GetComponents<MonoBehaviour>().FirstOrDefault(m => m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null);
	if (mb == null || button == null) throw new ArgumentException("--on " + w + ": no such button or method");
	(button.GetComponent<UIButton>() ?? button.AddComponent<UIButton>()).onClick.Add(new EventDelegate(mb, method));
}
// children first (they wake with their parent, so a parent's Awake finds them), then the roots in command-line order
foreach (GameObject go in made.OrderBy(g => g.transform.parent == null).ToArray()) go.SetActive(!off.Contains(Name(go)));

var release = new List<Action>();
for (int frame = 0; frame < frames; frame++)
{
	foreach (Action a in release) a();
	release.Clear();
	foreach (var (at, act) in acts.Where(a => a.frame == frame).ToList())
	{
		if (!acts.Contains((frame - 1, act))) Console.WriteLine("-- frame " + frame + ": " + act); // a range shows once
		string[] p = act.Split(':', 2);
		string arg = p.Length > 1 ? p[1] : "";
		switch (p[0])
		{
			case "click":
				UIButton b = Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<UIButton>())
					.FirstOrDefault(u => u != null && (u.name == arg || Name(u.gameObject) == arg || u.GetComponentsInChildren<UILabel>().Any(l => l.text == arg)));
				if (b != null) b.Click();
				else if (arg.StartsWith('@')) { string[] xy = arg.Substring(1).Split(','); GUI.ScriptedClickAt = new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture)); }
				else GUI.ScriptedClick = arg;
				break;
			case "key":
				if (Enum.TryParse(arg, out KeyCode k)) // the release is also the GUI's KeyUp event of that frame
				{ Input.SetKey(k, true); release.Add(() => { Input.SetKey(k, false); GUI.ScriptedEvent = new Event { type = EventType.KeyUp, keyCode = k }; }); }
				else { Input.SetKey(arg, true); release.Add(() => Input.SetKey(arg, false)); }
				break;
			case "hold": // hold:KEY=FRAMES, a key held down for that many frames
				string[] hk = arg.Split('='); KeyCode h = Enum.Parse<KeyCode>(hk[0]); int until = frame + int.Parse(hk[1]);
				Input.SetKey(h, true); acts.Add((until, "release:" + hk[0]));
				break;
			case "release": Input.SetKey(Enum.Parse<KeyCode>(arg), false); break;
			case "button": Input.SetButton(arg, true); release.Add(() => Input.SetButton(arg, false)); break;
			case "axis": string[] kv = arg.Split('='); Input.SetAxis(kv[0], float.Parse(kv[1], CultureInfo.InvariantCulture)); break;
			case "type": GUI.ScriptedText = arg; break;
			case "pick": string[] pv = arg.Split('=', 2); Path(pv[0], false).GetComponent<UIPopupList>().value = pv[1]; break; // an NGUI popup item
			case "wait": System.Threading.Thread.Sleep(int.Parse(arg)); break; // real milliseconds, for the game's request threads
			case "pad": Input.SetJoystickNames("pad"); break; // a gamepad is connected
			case "send": int d = arg.LastIndexOf('.'); Path(arg.Substring(0, d), false)?.SendMessage(arg.Substring(d + 1)); break;
			case "trigger":
			case "collide":
				string[] ab = arg.Split('>', ':');
				if (p[0] == "trigger") Engine.SendTrigger(GameObject.Find(ab[0]), GameObject.Find(ab[1]), ab.Length > 2 ? ab[2] : "Enter");
				else Engine.SendCollision(GameObject.Find(ab[0]), GameObject.Find(ab[1]), ab.Length > 2 ? ab[2] : "Enter");
				break;
			case "pos": string[] ov = arg.Split('='); GameObject.Find(ov[0]).transform.position = Vec(ov[1]); break;
			default: throw new ArgumentException("unknown input " + act);
		}
	}
	Engine.Step();
	if (guiEach || frame == frames - 1) Show(frame);
}
Engine.Quit(); // the player closes the game: OnApplicationQuit, as Unity sends it
foreach (string w in watch) // --watch PATH (where it is, what it animated) or PATH.Component.member
{
	GameObject g = Path(w, false);
	if (g != null) Console.WriteLine("watch " + w + ": position " + g.transform.position + " rotation " + g.transform.eulerAngles
		+ (g.GetComponent<Animation>() is Animation an ? ", animations " + string.Join(" ", an.PlayLog.TakeLast(5)) : ""));
	else
	{
		string[] p = w.Split('.'); Component c = Path(string.Join(".", p.SkipLast(2)), false)?.GetComponent(p[^2]);
		MemberInfo m = c?.GetType().GetMember(p[^1], BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault();
		Console.WriteLine("watch " + w + ": " + (m is FieldInfo fw ? fw.GetValue(c) : m is PropertyInfo pw ? pw.GetValue(c) : "(not found)"));
	}
}
Console.WriteLine("sounds played: " + string.Join(", ", AudioSource.PlayLog.TakeLast(10)));
Console.WriteLine("services: analytics [" + string.Join("; ", GA.API.Events) + "] replays " + Everyplay.Recordings + " ads [" + string.Join("; ", EasyAmazonAdsManager.Log)
	+ "] facebook " + Facebook.FB.Requests.Count + " purchases [" + string.Join("; ", OnePF.OpenIAB.PurchaseLog) + "]");
Console.WriteLine("levels asked for: " + string.Join(", ", Engine.LoadedLevels));
if (typeof(GameModel).GetField("GameModelInstance", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null) is GameModel gm) // what the player sees of the model
	Console.WriteLine("game: scrap " + ScrapScoring.GetMechanical() + " mechanical " + ScrapScoring.GetElectrical() + " electrical, left " + gm.GetLeftWeapon()?.weaponType
		+ " right " + gm.GetRightWeapon()?.weaponType + ", ammo " + gm.GetAmmoInt() + "/" + gm.GetMaxAmmoInt() + ", health " + gm.GetHealth() + "/" + gm.GetMaxHealthInt()
		+ ", difficulty " + gm.GetDifficultyLevel() + ", story level reached " + gm.GetStoryLevelReached() + ", active level " + gm.GetActiveLevel() + ", score " + gm.GetScore()
		+ ", generators blasted " + gm.GeneratorBlastAmount + "; owned: " + string.Join(", ", gm.Inventory.GetAll().Select(i => i.weapon != null ? i.weapon.weaponType + " " + i.weapon.upgradeLevel
		: i.armor != null ? i.armor.armorType.ToString() : i.misc.miscType + " " + i.misc.upgradeLevel)));
foreach (Exception e in Engine.Exceptions) Console.WriteLine("EXCEPTION " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
return Engine.Exceptions.Count == 0 ? 0 : 1;

static Vector3 Vec(string s) { float[] v = s.Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray(); return new Vector3(v[0], v[1], v[2]); }

static string Name(GameObject g) => g.transform.parent == null ? g.name : Name(g.transform.parent.gameObject) + "/" + g.name;

static void Show(int frame)
{
	Console.WriteLine("== frame " + frame + " GUI:");
	foreach (string line in GUI.FrameLines) Console.WriteLine("  " + line);
	foreach (GameObject g in Engine.Objects.Where(g => g.activeInHierarchy))
	{
		UILabel l = g.GetComponent<UILabel>();
		if (l != null && l.enabled && l.text != "") Console.WriteLine("  UILabel " + Name(g) + ": " + l.text);
		if (g.GetComponent<UISlider>() is UISlider sl) Console.WriteLine("  UISlider " + Name(g) + ": " + sl.value.ToString("0.00", CultureInfo.InvariantCulture));
		if (g.GetComponent<HUDText>() is HUDText hud) foreach (HUDText.Entry e in hud.entries) Console.WriteLine("  HUDText " + Name(g) + ": " + e.text);
	}
	Console.WriteLine("  shown: " + string.Join(", ", Engine.Objects.Where(g => g.activeInHierarchy).Select(Name)));
}
