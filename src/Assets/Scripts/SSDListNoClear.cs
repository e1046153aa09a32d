/*
 * Registers each animation in animeList with SsAssetDatabase.C on Awake, then destroys its own
 * GameObject.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// シーン遷移でアニメデータ消えてしまうやつ対策
/// </summary>
public class SSDListNoClear : MonoBehaviour {
    public List<SsAnimation> animeList=new List<SsAnimation>();
	void Awake () {
		foreach(var anime in animeList) {
            SsAssetDatabase.C.AddAnime(anime);
        }
        Destroy(gameObject);
	}
	
}
