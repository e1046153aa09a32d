/*
 * Plays one music track at a time through the static instance C. OnBgmPlay stops every track
 * before starting the one asked for, and asking again for the track already playing does nothing.
 * Track numbers follow the track array, with the ending last.
 */
using UnityEngine;

public class BGM : MonoBehaviour
{
	public static BGM C;
	// 0:ホーム 1:タイトル,エリア1 2-4:エリア 5:ボス
	public AudioSource BGM0, BGM1, BGM2, BGM3, BGM4, BGM5, BGMending;
	private AudioSource[] track;
	int No = -1;

	//初期化
	void Awake()
	{
		DebugCommon.Assert(C != null, "static設定2つめ" + gameObject.name);
		C = this;
		track = new AudioSource[]{ BGM0, BGM1, BGM2, BGM3, BGM4, BGM5, BGMending };
	}

	public void OnBgmPlay(int input)
	{
		if(No == input && track[input].isPlaying) return;
		OnBgmStop();
		No = input;
		track[input].Play();
	}

	public void OnBgmStop()
	{
		foreach(AudioSource a in track) a.Stop();
	}

	public void OnBgmEnding()
	{
		// The ending is the last entry of track, so it plays as number 6.
		OnBgmPlay(track.Length - 1);
	}

	//リセット後、ボスでないのにボス曲ならエリアの曲に戻す
	public void OnBossBgmCheck()
	{
		int area = Save.C.GetAreaNo();
		// Track 5 gives way to the area's own track only in areas 1 to 4 and only when the enemy
		// is not a boss. In area 3 that plays track 3.
		if(No == 5 && area >= 1 && area <= 4 && !PanelSpriteStudio.C.Enemy.OnBossCheck())
		{
			OnBgmPlay(area);
		}
	}

	public void SetVolume(float input)
	{
		foreach(AudioSource a in track) a.volume = input;
	}
}
