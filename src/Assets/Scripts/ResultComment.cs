/*
 * Holds fixed result tables that are filled once per instance: result animation keys by rank, and
 * the judge's comments in Japanese and English. Nothing here chooses an entry; callers index the
 * lists directly.
 */
using System.Collections.Generic;

public class ResultComment  {
	/// <summary>
	/// Five keys. Indices 0 and 1 share the good clip, so those two ranks show the same animation.
	/// </summary>
	public	List<string>	Result_kami = new List<string>();
	/// <summary>
	/// KamiComent and KamiComent_en each get 17 entries in the same order, so an index valid in one
	/// is valid in the other. Index 0 of each announces the boss.
	/// </summary>
	public	List<string>	KamiComent = new List<string>();
	public	List<string>	KamiComent_en = new List<string>();

	/// <summary>
	/// Entries are appended, so the order of the Add calls fixes each index. Every instance builds
	/// its own lists.
	/// </summary>
	public ResultComment () {
		Result_kami.Add ("result_kami_good_anime_1_ssa");
		Result_kami.Add ("result_kami_good_anime_1_ssa");
		Result_kami.Add ("result_kami_cool_anime_1_ssa");
		Result_kami.Add ("result_kami_great_anime_1_ssa");
		Result_kami.Add ("result_kami_excellent_anime_1_ssa");

		KamiComent.Add ("ついに★がたまったぞぃ！次はボス戦じゃ!用心せいっ！");
		KamiComent.Add ("クソが！\nなんちゅう腰抜けじゃ！！");
		KamiComent.Add ("フンッ！\nクソの役にも立たんわい！");
		KamiComent.Add ("もっとフンばっていかんかい！");
		KamiComent.Add ("まだまだフンばりが甘いのぅ");
		KamiComent.Add ("今回はウンがよかっただけじゃ！\nいい気になるなよ!！");
		KamiComent.Add ("むぅ…\nただのうんこではないみたいじゃの");
		KamiComent.Add ("まずまずじゃのぅ\nこれからのうんこ道は険しいぞぃ！");
		KamiComent.Add ("これからはウンだけじゃ勝てんぞぃ");
		KamiComent.Add ("ほぅ…\nこやつには特別なものを感じるのぅ…");

		KamiComent.Add ("ほほぉ！\n威勢のいいうんこじゃの");
		KamiComent.Add ("さすがじゃ！\nその辺のうんことはモノが違うわい");
		KamiComent.Add ("なかなかやるのぉ\nいいうんこセンスじゃ");
		KamiComent.Add ("ほげぇ！！\n常軌を逸したフンばり！クレイジーなやつじゃ！！");
		KamiComent.Add ("うほぉ！\nこれほどとはのぅ。\nこやつならあるいは…");
		KamiComent.Add ("ホンモノじゃ！\nホンモノの気高い戦士の魂じゃ！！");
		KamiComent.Add ("ほっほっほっ\nいいもの見せてもらったのぅ");

		KamiComent_en.Add ("You've got enough ★!\nThe boss is next!!");
		KamiComent_en.Add ("What the Poo!?\nCome back when\nyou actually\nmean business!");
		KamiComent_en.Add ("You hopeless \nchicken!!!");
		KamiComent_en.Add ("Whoa, that just \nstinks!!!");

		KamiComent_en.Add ("Each match is\nnot to be taken\nlightly!!!");
		KamiComent_en.Add ("You still\nhaven't reached\nyour full\n'Poo' tential.");
		KamiComent_en.Add ("Hm... It seems\nyou're not just\nany Poo.");
		KamiComent_en.Add ("Passable.\nThe road of Poo\nis a dangerous\npath.");
		KamiComent_en.Add ("From here on,\nluck alone will\nnot save you.");
		KamiComent_en.Add ("I see... The\nPoo is strong\nin this one...\nPrize GET!");

		KamiComent_en.Add ("Wow!\nYou're a Poo\nwith true grit!");
		KamiComent_en.Add ("Well done!\nYou're not like\nthose other Poos\nlying around.");
		KamiComent_en.Add ("Well played!\nYou've got an\naroma of good\nsense.");
		KamiComent_en.Add ("Gah!!!\nSuch courage!\nYou're one crazy\nPoo!!!");
		KamiComent_en.Add ("Amazing!\nI underestimated\nyou. Perhaps you\nmay be the one.");
		KamiComent_en.Add ("You're the real\ndeal! You have\nthe spirit of a\ntrue warrior!!!");
		KamiComent_en.Add ("My eyes have\nseen the glory!\nHo ho ho!");
	}
}
