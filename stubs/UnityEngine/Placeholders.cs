// Stand-in for the Unity engine: what a scene or prefab would hold, answered with blank placeholders (not a Unity API; the rules of LAYOUT.md, "The start").
// - In a scene the Player loaded, GameObject.Find of a name no live object has (an inactive blank in a script's field doesn't count), and that the game's code does not make, gives a blank object under the scene's root.
//   The code makes a name when it creates, instantiates, renames or destroys an object by it in this run, or when its own IL hands a literal (or a format's
//   fixed start) to GameObject's constructor or to .name; "(Clone)" names are always the code's.
// - A blank object answers Transform.Find of a child it lacks with blank children, and GetComponent of a component it lacks by adding a blank one
//   (a src script so added gets its inspector fields filled, then wakes as on a prefab; none where an object above holds one of its type);
//   a scene's root script or a boot prefab's is never added so.
// - A blank object carries the one tag the game's code tests objects for (a scene tags what the code's tests look for: the
//   drag-and-drop items and slots UIDragDropInvenList's trigger test meets), "Untagged" where the code tests none or several.
// - A blank model gets the bones its scripts look up (FindBiped), plain children that add no blank components, each holding a
//   plain one of each component the code asks of that bone (the name card's BillBoard).
// - A blank inspector array entry sits under a blank row of its own (named after it, "...Row") under its script's object, as a list's entry sits in a prefab.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static partial class EngineHost
	{
		// The root of the scene the Player loaded last (null while the boot scene is built).
		public static GameObject SceneRoot;
		static int s_hosting;
		static readonly HashSet<string> s_madeNames = new HashSet<string>();
		static List<string> s_codeNames, s_codePrefixes;

		// A blank object the host makes (its name is not the code's).
		public static GameObject HostObject(string name, Transform parent = null, bool placeholder = true)
		{
			s_hosting++;
			try
			{
				var go = new GameObject(name) { m_placeholder = placeholder };
				if (parent != null) go.m_transform.SetParent(parent, false);
				return go;
			}
			finally { s_hosting--; }
		}

		internal static void NameMade(string name) { if (s_hosting == 0) s_madeNames.Add(name); }
		public static bool IsBlank(GameObject go) => go.m_placeholder;

		// A name the host gives its own objects (a scene's root): never scene content.
		public static void HostName(string name) => s_madeNames.Add(name);

		static bool CodeMakes(string name)
		{
			if (name.EndsWith("(Clone)") || s_madeNames.Contains(name)) return true;
			if (s_codeNames == null) ScanCode();
			return s_codeNames.Contains(name) || s_codePrefixes.Any(p => name.StartsWith(p));
		}

		// GameObject.Find's answer where no live active object has the name.
		internal static GameObject FindPlaceholder(string path)
		{
			if (!Object.Alive(SceneRoot) || !SceneRoot.IsLive) return null;
			var parts = path.Trim('/').Split('/');
			if (parts.Any(CodeMakes) || LiveObjects().Any(g => g.name == parts[parts.Length - 1] && !HiddenBlank(g))) return null;
			var first = LiveObjects().FirstOrDefault(g => g.name == parts[0] && !HiddenBlank(g)) ?? HostObject(parts[0], SceneRoot.m_transform);
			if (parts.Length == 1) return first;
			var t = first.m_transform.Find(string.Join("/", parts.Skip(1))) ?? BlankChildren(first.m_transform, parts, 1);
			return t.m_go.activeInHierarchy ? t.m_go : null;
		}

		// An inactive blank a script's field holds: not the scene object of that name that a Find looks for.
		static bool HiddenBlank(GameObject g) => g.m_placeholder && !g.activeInHierarchy;

		// Transform.Find's answer on a blank object: the missing part of the path as blank children.
		internal static Transform BlankChildren(Transform t, string[] parts, int i)
		{
			for (; i < parts.Length; i++)
				t = t.m_children.FirstOrDefault(c => c.m_go.name == parts[i]) ?? HostObject(parts[i], t).m_transform;
			return t;
		}

		// Where a blank inspector field's object sits: a single field's under its script's object; an array's entry under a blank row
		// of its own, as a list's entry sits in its row in a prefab (a script that hides a row through its entry's parent hides that
		// row, not itself and its other rows).
		internal static Transform BlankParent(MonoBehaviour mb, string name, bool entry) => entry ? HostObject(name + "Row", mb.transform).m_transform : mb.transform;

		// A blank under an object that holds a game script of this type (a filled field's object) doesn't get one: a prefab
		// doesn't hold itself in its parts (a walk over a model's children asking each for the script ends).
		static bool HeldAbove(GameObject go, Type type)
		{
			for (var t = go.m_transform.m_parent; t != null; t = t.m_parent)
				if (t.m_go.FindComponent(type) != null) return true;
			return false;
		}

		// The name of an inspector array's blank entry n (from 1): the field's name and the number (StarCharge_Button1: the
		// charge popups read the digit at a fixed place of the button's name); a toggle's after a '_' (Advice_Button_2), as the
		// game reads a toggle's number after the last '_' of its name (AdviceUI, HLDSceneFormation).
		internal static string EntryName(FieldInfo f, int n) => f.Name + (f.FieldType.GetElementType() == typeof(UIToggle) ? "_" : "") + n;

		// GetComponent's answer on a blank object: a blank component of that type.
		internal static Component AddBlank(GameObject go, Type type)
		{
			if (type.IsAbstract || type.IsInterface || type == typeof(Component) || type == typeof(Behaviour) || type == typeof(MonoBehaviour) || IsSceneScript(type)) return null;
			if (type.Assembly != typeof(EngineHost).Assembly && HeldAbove(go, type)) return null;
			var c = (Component)Activator.CreateInstance(type, true);
			c.m_go = go;
			go.m_comps.Add(c);
			if (c is MonoBehaviour mb && Scripted(type))
			{
				s_hosting++;
				try { FillInspectorFields(mb); } finally { s_hosting--; }
			}
			if (c is Renderer r) r.sharedMaterials = new[] { new Material(Shader.Find("Diffuse")) };	// a blank renderer holds a blank material
			if (type.GetMethod("FindBiped", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(string) }, null) != null) BlankBones(go);
			ComponentAdded(c);
			return c;
		}

		// The game's own methods and constructors (of the given types, else all) with their IL: the engine reads the code to tell
		// the names and scripts it makes from scene content.
		static Assembly GameAssembly => AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == "Assembly-CSharp");
		static IEnumerable<(MethodBase m, byte[] il)> GameIL(IEnumerable<Type> types = null)
		{
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			foreach (var t in types ?? GameAssembly?.GetTypes() ?? new Type[0])
				foreach (var m in t.GetMethods(all).Cast<MethodBase>().Concat(t.GetConstructors(all)))
				{
					byte[] il;
					try { il = m.GetMethodBody()?.GetILAsByteArray(); } catch (Exception) { il = null; }
					if (il != null) yield return (m, il);
				}
		}

		// What a metadata token at il[at] names, in the module of the method it stands in (null where those bytes name no such thing).
		static MethodBase MethodAt(MethodBase m, byte[] il, int at) { try { return m.Module.ResolveMethod(BitConverter.ToInt32(il, at)); } catch (Exception) { return null; } }
		static FieldInfo FieldAt(MethodBase m, byte[] il, int at) { try { return m.Module.ResolveField(BitConverter.ToInt32(il, at)); } catch (Exception) { return null; } }
		static string StringAt(MethodBase m, byte[] il, int at) { try { return m.Module.ResolveString(BitConverter.ToInt32(il, at)); } catch (Exception) { return null; } }

		// The highest value of an enum (its count where a MAX or TOTAL member ends it), or -1 for one with no members.
		static long EnumMax(Type t) => Enum.GetValues(t).Length == 0 ? -1 : Convert.ToInt64(Enum.GetValues(t).Cast<object>().Max());

		// A script the game's code adds itself (AddComponent<T>, as the match adds its tutorial manager): made at run time, never
		// inspector content, so a field of its type is left as the code leaves it.
		static HashSet<Type> s_codeAdds;
		internal static bool CodeAdds(Type t)
		{
			if (s_codeAdds == null)
			{
				s_codeAdds = new HashSet<Type>();
				var asm = GameAssembly;
				foreach (var (m, il) in GameIL())
				{
					for (int i = 0; i + 5 <= il.Length; i++)
					{
						if (il[i] != 0x28 && il[i] != 0x6F || il[i + 4] != 0x2B) continue;
						if (MethodAt(m, il, i + 1) is MethodInfo mi && mi.Name == "AddComponent" && mi.IsGenericMethod && mi.GetGenericArguments()[0].Assembly == asm) s_codeAdds.Add(mi.GetGenericArguments()[0]);
					}
				}
			}
			return s_codeAdds.Contains(t);
		}

		// How many entries the game's code reaches in an array field by a constant index, or by a method's enum argument (every
		// value of that enum), or by a constant index into a method's array parameter that the field is handed to (the match result's
		// inning labels, up to [15]): the highest such index plus one.
		// An array the code walks with a loop variable that it also hands on as an enum (a runner role) holds one entry per value of
		// that enum: its blank gets that many; one the code walks to its Length with a loop variable that also indexes an array the
		// method makes of a fixed length (a window's six result labels beside its six counts) holds that many.
		static Dictionary<FieldInfo, int> s_constIndex, s_enumCount;
		internal static int CodeIndexes(FieldInfo f, out int enumCount)
		{
			if (s_constIndex == null)
			{
				s_constIndex = new Dictionary<FieldInfo, int>();
				s_enumCount = new Dictionary<FieldInfo, int>();
				var paramReach = ParamIndexes();
				foreach (var (m, il) in GameIL())
				{
					var indexed = new Dictionary<int, List<FieldInfo>>();	// local -> array fields it indexes
					var handed = new Dictionary<int, int>();	// local -> count of the enum it is handed on as
					var made = new Dictionary<int, int>();	// local -> length of the array the method makes in it (ldc.i4 n; newarr; stloc)
					var bounds = new Dictionary<int, List<FieldInfo>>();	// local -> array fields whose Length it is tested against
					for (int i = 0; i + 6 <= il.Length; i++)
					{
						int len = il[i] >= 0x16 && il[i] <= 0x1E ? il[i] - 0x16 : il[i] == 0x1F ? il[i + 1] : -1, nw = il[i] == 0x1F ? i + 2 : i + 1;
						if (len > 0 && nw + 6 <= il.Length && il[nw] == 0x8D && (il[nw + 5] >= 0x0A && il[nw + 5] <= 0x0D || il[nw + 5] == 0x13)) made[il[nw + 5] == 0x13 ? il[nw + 6] : il[nw + 5] - 0x0A] = len;
						int loc = il[i] >= 0x06 && il[i] <= 0x09 ? il[i] - 0x06 : il[i] == 0x11 ? il[i + 1] : -1, at = il[i] == 0x11 ? i + 2 : i + 1;
						if (loc < 0 || at + 5 > il.Length) continue;
						if (at + 7 <= il.Length && il[at] == 0x02 && il[at + 1] == 0x7B && il[at + 6] == 0x8E && FieldAt(m, il, at + 2) is FieldInfo b)
						{
							if (!bounds.ContainsKey(loc)) bounds[loc] = new List<FieldInfo>();
							bounds[loc].Add(b);
						}
						int arr = i >= 2 && il[i - 2] == 0x11 ? il[i - 1] : i >= 1 && il[i - 1] >= 0x06 && il[i - 1] <= 0x09 ? il[i - 1] - 0x06 : -1;
						if ((il[at] >= 0x8F && il[at] <= 0x9A || il[at] == 0xA3) && arr >= 0 && made.TryGetValue(arr, out int size)) handed[loc] = size;
						if ((il[at] == 0x9A || il[at] == 0x8F || il[at] == 0xA3) && i >= 5 && il[i - 5] == 0x7B && FieldAt(m, il, i - 4) is FieldInfo g)
						{
							if (!indexed.ContainsKey(loc)) indexed[loc] = new List<FieldInfo>();
							indexed[loc].Add(g);
						}
						if (il[at] == 0x28 || il[at] == 0x6F)
						{
							var ps = MethodAt(m, il, at + 1)?.GetParameters();
							if (ps != null && ps.Length == 1 && ps[0].ParameterType.IsEnum && EnumMax(ps[0].ParameterType) is long max && max > 0 && max < 64)
								handed[loc] = (int)max;
						}
					}
					foreach (var kv in indexed.Concat(bounds))
						if (handed.TryGetValue(kv.Key, out int n))
							foreach (var g in kv.Value) s_enumCount[g] = n;
					var args = m.GetParameters();
					for (int i = 0; i + 7 <= il.Length; i++)
					{
						if (il[i] != 0x7B) continue;
						int j = i + 5;
						int arg = il[j] >= 0x02 && il[j] <= 0x05 ? il[j] - 0x02 : il[j] == 0x0E ? il[j + 1] : -1, p = m.IsStatic ? arg : arg - 1;
						Type at = p >= 0 && p < args.Length ? args[p].ParameterType : null;
						int? n = ConstElementIndex(il, j);
						if (n == null && at != null && at.IsEnum && EnumMax(at) is long max && max >= 0 && max < 64 && IsElementLoad(il, j + (il[j] == 0x0E ? 2 : 1))) n = (int)max;
						if (n != null && FieldAt(m, il, i + 1) is FieldInfo g && g.FieldType.IsArray) Raise(s_constIndex, g, n.Value + 1);
					}
					// a field loaded and, after only plain loads (constants, locals, arguments), handed to a method as an argument it indexes
					for (int i = 0; i + 5 <= il.Length; i++)
					{
						if (il[i] != 0x7B || !(FieldAt(m, il, i + 1) is FieldInfo g) || !g.FieldType.IsArray) continue;
						int j = i + 5, after = 0;
						for (; j < il.Length; after++)
						{
							if (il[j] >= 0x02 && il[j] <= 0x09 || il[j] >= 0x14 && il[j] <= 0x1E) j += 1;
							else if (il[j] == 0x0E || il[j] == 0x11 || il[j] == 0x1F) j += 2;
							else break;
						}
						if (j + 5 > il.Length || il[j] != 0x28 && il[j] != 0x6F || !(MethodAt(m, il, j + 1) is MethodBase callee)) continue;
						if (paramReach.TryGetValue((callee, callee.GetParameters().Length - 1 - after), out int r)) Raise(s_constIndex, g, r);
					}
				}
			}
			enumCount = s_enumCount.TryGetValue(f, out int e) ? e : 0;
			return s_constIndex.TryGetValue(f, out int c) ? c : 0;
		}

		// A method's array parameter that it indexes by a constant: the highest such index plus one.
		static Dictionary<(MethodBase, int), int> ParamIndexes()
		{
			var reach = new Dictionary<(MethodBase, int), int>();
			foreach (var (m, il) in GameIL())
			{
				var ps = m.GetParameters();
				for (int i = 0; i + 3 <= il.Length; i++)
				{
					int arg = il[i] >= 0x02 && il[i] <= 0x05 ? il[i] - 0x02 : il[i] == 0x0E ? il[i + 1] : -1, p = m.IsStatic ? arg : arg - 1, j = il[i] == 0x0E ? i + 2 : i + 1;
					if (p < 0 || p >= ps.Length || !ps[p].ParameterType.IsArray || j + 2 > il.Length) continue;
					if (ConstElementIndex(il, j) is int n) Raise(reach, (m, p), n + 1);
				}
			}
			return reach;
		}

		// An element load by a constant index at il[j] (ldc.i4.0..8 or ldc.i4.s, then ldelem.ref, ldelema or ldelem): the index.
		static int? ConstElementIndex(byte[] il, int j)
		{
			int n;
			if (j < il.Length && il[j] >= 0x16 && il[j] <= 0x1E) { n = il[j] - 0x16; j += 1; }
			else if (j + 1 < il.Length && il[j] == 0x1F) { n = (sbyte)il[j + 1]; j += 2; }
			else return null;
			return IsElementLoad(il, j) ? n : null;
		}

		static bool IsElementLoad(byte[] il, int j) => j < il.Length && (il[j] == 0x9A || il[j] == 0x8F || il[j] == 0xA3);

		// A reach kept at its highest.
		static void Raise<TKey>(Dictionary<TKey, int> reach, TKey key, int n) => reach[key] = Math.Max(n, reach.TryGetValue(key, out int k) ? k : 0);

		// A script field the class's own code makes when it finds it null (a null test of the field, and a store to it, in one method),
		// or that a property setter of the class stores, or that the class tests for null and another class's code stores (its owner
		// handing itself in; a scene's root script is pointed at as the scene wires it): the code's, never inspector content, so it is
		// left null as the code expects (the match's text broadcast, made on demand; the batting UI's stick, handed in by the scene UI;
		// a skill item's tab, handed in by the tab). A single GameObject field is the code's only where a method tests it for null
		// before it stores it (a popup built on demand: team management's tutorial prompt, its detail popup).
		static readonly Dictionary<FieldInfo, bool> s_lazy = new Dictionary<FieldInfo, bool>();
		static HashSet<FieldInfo> s_storedOutside;
		internal static bool CodeMakesLazily(FieldInfo f)
		{
			if (s_lazy.TryGetValue(f, out bool lazy)) return lazy;
			if (s_storedOutside == null)
			{
				s_storedOutside = new HashSet<FieldInfo>();
				foreach (var (m, il) in GameIL())
					for (int i = 0; i + 5 <= il.Length; i++)
						if (il[i] == 0x7D && FieldAt(m, il, i + 1) is FieldInfo g && g.DeclaringType != m.DeclaringType) s_storedOutside.Add(g);
			}
			bool testedInClass = false, go = f.FieldType == typeof(GameObject);
			foreach (var (m, il) in GameIL(new[] { f.DeclaringType }))
			{
				bool tested = false, stored = false, testedFirst = false;
				for (int i = 0; i + 5 <= il.Length; i++)
				{
					if (il[i] != 0x7B && il[i] != 0x7D || FieldAt(m, il, i + 1) != f) continue;
					if (il[i] == 0x7D) { stored = true; continue; }
					for (int j = i + 5; j < il.Length && j < i + 12; j++)
					{
						if (il[j] == 0x2C || il[j] == 0x2D || il[j] == 0x39 || il[j] == 0x3A) { tested = true; break; }
						if (il[j] == 0x28 && j + 5 <= il.Length)
						{
							var c = MethodAt(m, il, j + 1);
							tested |= c != null && (c.Name == "op_Equality" || c.Name == "op_Inequality" || c.Name == "op_Implicit");
							break;
						}
					}
					testedFirst |= tested && !stored;
				}
				if (go) { if (testedFirst && stored) return s_lazy[f] = true; continue; }
				if (tested && stored || stored && m.IsSpecialName && m.Name.StartsWith("set_")) return s_lazy[f] = true;
				testedInClass |= tested;
			}
			return s_lazy[f] = !go && testedInClass && s_storedOutside.Contains(f) && !IsSceneScript(f.FieldType);
		}

		// The GameObject fields the game's code shows or hides (a SetActive on the field's object): their blanks start hidden (EngineHost.Blank).
		static HashSet<FieldInfo> s_shown;
		internal static bool CodeShowsOrHides(FieldInfo f)
		{
			if (s_shown == null)
			{
				s_shown = new HashSet<FieldInfo>();
				foreach (var (m, il) in GameIL())
					for (int i = 0; i + 5 <= il.Length; i++)
						if (il[i] == 0x7B && FieldAt(m, il, i + 1) is FieldInfo g && g.FieldType == typeof(GameObject))
							for (int j = i + 5; j + 5 <= il.Length && j < i + 14; j++)
								if (il[j] == 0x28 || il[j] == 0x6F) { if (MethodAt(m, il, j + 1)?.Name.StartsWith("SetActive") == true) s_shown.Add(g); break; }
			}
			return s_shown.Contains(f);
		}

		// A blank model's skeleton: when its bone index (a script with FindBiped(string)) is asked for, the model gets a plain
		// child (a bone or part: a skinned mesh with a blank material, and no blank components: a walk over the model's children
		// asking each for a script, BipedLinker's LevelOfDetail and MeshCollider, finds none) for each bone name the game's code looks up, a literal handed to FindBiped or the literal a string getter returns right before it.
		// A bone holds a plain one (no blank fields: no blank children under it) of each component the code asks of that bone's
		// lookup (GetComponent on the local FindBiped's answer is stored in, a type the code doesn't add there itself): the NameCard bone's BillBoard.
		static Dictionary<string, HashSet<Type>> s_boneNames;
		static void BlankBones(GameObject go)
		{
			if (s_boneNames == null) s_boneNames = ScanBoneNames();
			foreach (var n in s_boneNames)
				if (!go.m_transform.m_children.Any(c => c.m_go.name == n.Key))
				{
					var bone = HostObject(n.Key, go.m_transform, false);
					bone.AddComponent<SkinnedMeshRenderer>().sharedMaterials = new[] { new Material(Shader.Find("Diffuse")) };
					foreach (var t in n.Value) if (bone.FindComponent(t) == null) bone.AddComponent(t);
				}
		}
		static Dictionary<string, HashSet<Type>> ScanBoneNames()
		{
			var names = new Dictionary<string, HashSet<Type>>();
			var asm = GameAssembly;
			foreach (var (m, il) in GameIL())
			{
				for (int i = 0; i + 5 <= il.Length; i++)
				{
					if (il[i] != 0x28 && il[i] != 0x6F || MethodAt(m, il, i + 1)?.Name != "FindBiped") continue;
					var site = new List<string>();
					for (int j = Math.Max(0, i - 12); j < i; j++)
					{
						if (il[j] == 0x72 && il[j + 4] == 0x70 && StringAt(m, il, j + 1) is string s) site.Add(s);
						else if (il[j] == 0x28 && MethodAt(m, il, j + 1) is MethodInfo mi && mi.ReturnType == typeof(string) && mi.DeclaringType?.Assembly == asm)
						{
							byte[] gil = mi.GetMethodBody()?.GetILAsByteArray();
							for (int k = 0; gil != null && k + 5 <= gil.Length; k++)
								if (gil[k] == 0x72 && gil[k + 4] == 0x70 && StringAt(mi, gil, k + 1) is string gs) site.Add(gs);
						}
					}
					// the local the answer is stored in (stloc.0..3, stloc.s), and the components asked of it (ldloc; GetComponent<T>), less those added to it
					int loc = i + 6 > il.Length ? -1 : il[i + 5] >= 0x0A && il[i + 5] <= 0x0D ? il[i + 5] - 0x0A : il[i + 5] == 0x13 && i + 6 < il.Length ? il[i + 6] : -1;
					var asked = new HashSet<Type>();
					var added = new HashSet<Type>();
					for (int k = 0; loc >= 0 && k + 6 <= il.Length; k++)
					{
						int at = il[k] == 0x06 + loc && loc < 4 ? k + 1 : il[k] == 0x11 && il[k + 1] == loc ? k + 2 : -1;
						if (at < 0 || at + 5 > il.Length || il[at] != 0x28 && il[at] != 0x6F || !(MethodAt(m, il, at + 1) is MethodInfo c) || !c.IsGenericMethod) continue;
						if (c.Name == "GetComponent") asked.Add(c.GetGenericArguments()[0]);
						if (c.Name == "AddComponent") added.Add(c.GetGenericArguments()[0]);
					}
					foreach (var n in site)
					{
						if (!names.ContainsKey(n)) names[n] = new HashSet<Type>();
						names[n].UnionWith(asked.Except(added));
					}
				}
			}
			return names;
		}

		// The tag the game's own IL compares an object's tag with: a literal right after get_tag and before a string equality, or
		// right before CompareTag; the one such tag, else "Untagged".
		static string s_blankTag;
		internal static string BlankTag => s_blankTag ?? (s_blankTag = ScanTag());
		static string ScanTag()
		{
			var tags = new HashSet<string>();
			foreach (var (m, il) in GameIL())
				for (int i = 5; i + 10 <= il.Length; i++)
				{
					if (il[i] != 0x72 || il[i + 4] != 0x70 || !(StringAt(m, il, i + 1) is string s)) continue;
					string before = il[i - 5] == 0x6F || il[i - 5] == 0x28 ? MethodAt(m, il, i - 4)?.Name : null;
					string after = il[i + 5] == 0x6F || il[i + 5] == 0x28 ? MethodAt(m, il, i + 6)?.Name : null;
					if (after == "CompareTag" || before == "get_tag" && (after == "op_Equality" || after == "Equals")) tags.Add(s);
				}
			return tags.Count == 1 ? tags.First() : "Untagged";
		}

		// The names the game's own IL gives objects: a string literal loaded shortly before a call to GameObject(string) or to a set_name.
		static void ScanCode()
		{
			s_codeNames = new List<string>();
			s_codePrefixes = new List<string>();
			var names = new HashSet<string>();
			foreach (var (m, il) in GameIL())
			{
				for (int i = 0; i + 5 <= il.Length; i++)
				{
					if (il[i] != 0x72 || il[i + 4] != 0x70 || !(StringAt(m, il, i + 1) is string s)) continue;
					for (int j = i + 5; j + 5 <= il.Length && j < i + 5 + 40; j++)
					{
						if (il[j] != 0x28 && il[j] != 0x6F && il[j] != 0x73) continue;
						var callee = MethodAt(m, il, j + 1);
						if (callee == null) continue;
						if (callee.Name == "set_name" || (callee.IsConstructor && callee.DeclaringType == typeof(GameObject) && callee.GetParameters().Length > 0))
						{
							names.Add(s);
							break;
						}
						if (callee.Name != "Format" && callee.Name != "Concat" && callee.Name != "ToString") break;
					}
				}
			}
			foreach (var s in names)
			{
				int k = s.IndexOf('{');
				if (k < 0) s_codeNames.Add(s);
				else if (k >= 3) s_codePrefixes.Add(s.Substring(0, k));
			}
		}
	}
}
