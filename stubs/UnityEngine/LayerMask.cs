// Stand-in for the Unity engine (UnityEngine.LayerMask): layer bit mask and the project's layer name table.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct LayerMask
	{
		static readonly Dictionary<string, int> s_Layers = new Dictionary<string, int>
		{
			{ "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 }
		};

		public int value { get; set; }

		public static int NameToLayer(string name) => name != null && s_Layers.TryGetValue(name, out int l) ? l : -1;
	}
}
