/*
 * Describes a gauntlet as a list of waves, where each wave holds sections that pair a bot name
 * with a count. The Serializable attributes let Unity store and edit the nested arrays.
 */
using UnityEngine;

[System.Serializable]
public class Gauntlet {
	[System.Serializable]
	public class WaveSection {
		public string botName;
		public int botCount;
	}
	[System.Serializable]
	public class Wave {
		public WaveSection[] sections;
	}

	public Wave[] waves;

	/// <summary>
	/// Flattens all sections into one Wave, keeping wave order: the first pass sizes the array and
	/// the second copies the same section references into it.
	/// </summary>
	public Wave WaveSummary() {
		int n = 0;
		for(int i=0; i<waves.Length; ++i) {
			for(int j=0; j<waves[i].sections.Length; ++j) {
				n += 1;
			}
		}
		Wave w = new Wave();
		w.sections = new WaveSection[n];
		n = 0;
		for(int i=0; i<waves.Length; ++i) {
			for(int j=0; j<waves[i].sections.Length; ++j) {
				w.sections[n] = waves[i].sections[j];
				n += 1;
			}
		}
		return w;
	}
}
