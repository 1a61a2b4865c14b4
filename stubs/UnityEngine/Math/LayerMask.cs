// Stand-in for the Unity engine (UnityEngine maths): written from the game's calls; not Unity's code.
namespace UnityEngine
{
	// A bit mask of layers 0..31. Layer names come from a table the host can fill in.
	public struct LayerMask
	{
		static readonly string[] names = new string[32];

		static LayerMask()
		{
			names[0] = "Default";
			names[1] = "TransparentFX";
			names[2] = "Ignore Raycast";
			names[4] = "Water";
			names[5] = "UI";
		}

		int m_Mask;

		public int value { get { return m_Mask; } set { m_Mask = value; } }

		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }

		public static implicit operator LayerMask(int intVal)
		{
			LayerMask mask;
			mask.m_Mask = intVal;
			return mask;
		}

		// For the host: names a layer, or clears its name when name is null or empty.
		public static void SetLayerName(int layer, string name)
		{
			if (layer < 0 || layer > 31)
				throw new System.ArgumentOutOfRangeException("layer", "Layers are 0..31.");
			names[layer] = string.IsNullOrEmpty(name) ? null : name;
		}

		// -1 for a name no layer has.
		public static int NameToLayer(string layerName)
		{
			for (int i = 0; i < 32; i++)
				if (names[i] != null && names[i] == layerName)
					return i;
			return -1;
		}

		// Unknown names are skipped.
		public static int GetMask(params string[] layerNames)
		{
			if (layerNames == null)
				throw new System.ArgumentNullException("layerNames");
			int mask = 0;
			foreach (string name in layerNames)
			{
				int layer = NameToLayer(name);
				if (layer != -1)
					mask |= 1 << layer;
			}
			return mask;
		}
	}
}
