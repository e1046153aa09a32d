/*
 * On scene entry, registers its animeList with SsAssetDatabase.C and then destroys its own
 * GameObject.
 */
using UnityEngine;
using System.Collections.Generic;

public class SSDList : MonoBehaviour
{
    public List<SsAnimation> animeList = new List<SsAnimation>();

    void Awake()
    {
        //シーンに入った時にリストをSsAssetDatabaseに登録する
        SsAssetDatabase.C.AddAnimeList(animeList);
        Destroy(gameObject);
    }
}
