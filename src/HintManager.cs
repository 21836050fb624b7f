/*
 * Supplies the player's current hint or full answer for one of 22 escape-room steps, in Japanese
 * or English. A single step index, hintCt, selects the same row from four parallel arrays. The
 * hint arrays and the answer arrays are picked by the system language. setHintNum records whether
 * the player asked for a hint or an answer, and getTextHintOrAns later returns the matching text.
 * Callers must set the step with setHintCt before asking for text.
 */
using UnityEngine;

public class HintManager : MonoBehaviour {
    /// <summary>
    /// Current step index shared by all four arrays: row i in each array describes the same step,
    /// so the arrays must keep the same length and order. Valid values run from 0 to 22, where 22
    /// means every step is done.
    /// </summary>
    private int hintCt;
    /// <summary>
    /// Selects what getTextHintOrAns returns: 1 gives the hint, 2 gives the answer, and any other
    /// value gives an empty string.
    /// </summary>
    private int intHintNum;
    /// <summary>
    /// Japanese hints, one per step; rows are indexed by hintCt.
    /// </summary>
    private string[] HintArray = {
            "何か使えるものはないか探してみよう。",
            "蝶の標本を見てみよう。",
            "本棚の本の並びを見てみよう。",
            "持っているものを組み合わせてみよう。",
            "ロボットを並んでいる所に置いたら、窓の外をよく見てみよう。",
            "赤の歯車をドアに使ったら、タロットカードを見てみよう。",
            "地球儀をよく見てみよう。",
            "電球を使うところを探してみよう。",
            "青の歯車をドアに使ったら、ライトの光を見てみよう。",
            "何か使えるものはないか探してみよう。",
            "鉱石ナイフを使うところを探してみよう。",
            "ビンの棚をよく見てみよう。",
            "緑の歯車をドアに使ったら、丸・三角・四角の鉱石標本をスタートからゴールまでよく見てみよう。",
            "何か使えるものはないか探してみよう。",
            "豚に金貨をあげてみよう。",
            "窓の外をよく見てみよう。",
            "持っているものを組み合わせてみよう。",
            "小さな鍵を使うところを探してみよう。",
            "ボタンをメーターのある装置に使ったら、計測器を使うところを探してみよう。",
            "計測器をはめるところを探してみよう。",
            "赤・青・緑の鉱石の名前のアルファベットを見てみよう。",
            "鍵を使って脱出しよう。"};
    /// <summary>
    /// English hints in the same row order as HintArray; the j-numbers mark the matching Japanese
    /// row.
    /// </summary>
    private string[] HintEnArray = {
            "Let's see if anything can be used.",                /* j0 */
            "Let's see a specimen of a butterfly.",              /* j1 */
            "Let's see the book series of bookshelves.",         /* j2 */
            "Let's combine what we have ",                       /* j3 */
            "Let's take a closer look at the outside of the window as you put the robots side by side.",		/* j4 */
            "If you use a red gear as a door, let's see the tarot card",			/* j5 */
            "Let's take a closer look at the globe.",            /* j6 */
            "Let's look for places to use light bulbs",          /* j7 */
            "If you use a blue gear as a door, let's see the light of the light.",	/* j8 */
            "Let's see if anything can be used.",                /* j9 */
            "Let's look for places to use ore knives.",          /* j10 */
            "Let's take a closer look at the bin shelf.",        /* j11 */
            "If you use a green gear as a door, let's take a closer look at round, triangular, square ore specimens from start to goal.",   /* j12 */
            "Let's see if anything can be used.",                /* j13 */
            "Let's give the pig a coin.",                        /* j14 */
            "Let's take a closer look outside the window.",      /* j15 */
            "Let's combine what we have ",                       /* j16 */
            "Let's look for places to use small keys",           /* j17 */
            "If you use the button on a device with a meter, let's look for places to use instruments.",   /* j18 */
            "Let's look for a place to put the measuring instrument.",/* j19 */
            "Let's see the alphabet of red, blue and green ore names",/* j20 */
            "Let's escape with the key." /* j21 */
    };
    /// <summary>
    /// Japanese full answers; each h-number matches the hint row with the same index.
    /// </summary>
    private string[] AnswerArray = {
        "窓のそばに望遠鏡があるので、手に入れよう。",	/*h0*/
        "蝶の名前は「MORPHO」。そこから「O」を消すと「MRPH」となるので机の引き出しに入力しよう。", /*h1*/
        "本の数字は左から4、1、3、2。レバーを左から「2番目、4番目、3番目、1番目」の順に動かそう。", /*h2*/
        "ロボットの上半身と下半身を組み合わせると完成。", /*h3*/
        "窓に望遠鏡を使うと、雪ダルマが見える。左から「左上、両手上、右上、両手下」の順にロボットを並び替えよう。", /*h4*/
        "タロットカードに書いてあるローマ数字は「XIIVXIIIVXIX」この順番で赤のドアのボタンを押そう。", /*h5*/
        "地球儀の光る順番は「上左右左右上」、この順番で3つの赤いボタンを押そう。", /*h6*/
        "電球が付いていないライトが本棚の近くにあるので、電球を取り付けよう。", /*h7*/
        "２つのライトの光の中の数字を組み合わせると「6645」となるので、青のドアに入力しよう。", /*h8*/
        "青い箱にナイフが入っているので、手に入れよう。", /*h9*/
        "ソファの色の違う部分をナイフで切ろう。", /*h10*/
        "棚に並んでいるビンが青く光っているところを、ソファのボタンに入力しよう。", /*h11*/
        "鉱石標本はSTARTからGOALまで◯△◯□□△△△□の順番にたどると「左下右下左左上上」となるので、緑のドアに入力しよう。", /*h12*/
        "窓のそばに金貨があるので、手に入れよう。", /*h13*/
        "豚に金貨をあげてみよう。", /*h14*/
        "望遠鏡で窓を見ると雲が見える。赤「9:15」青「3:00」緑「6:00」、3つの時刻を計算式に当てはめると「6:15」となるので、時計に入力しよう。", /*h15*/
        "カギのパーツを組み合わせてみよう。", /*h16*/
        "小さな鍵を机の引き出しに使おう。", /*h17*/
        "測定器を各部屋にある大きな鉱石に使うとそれぞれ黄3赤4青1緑4となるので、メーターの装置に入力しよう。", /*h18*/
        "カギの入ったキーボックスに計測器を使おう。", /*h19*/
        "「RUBYの1はR」のように、鉱石の名前と数字から対応するアルファベットを導き出すと、「REA」「LME」となるので、キーボックスに入力しよう。", /*h20*/
        "鍵を使って脱出しよう。" /*k1*/
    };
    /// <summary>
    /// English answers in the same row order as AnswerArray.
    /// </summary>
    private string[] AnswerEnArray = {
            "There is a telescope near the window, so let's get it",	/*h0*/
            "The name of the butterfly is \"MORPHO\". If you erase \"O\" from there, it will be \"MRPH\" so enter it to the desk drawer. ", /*h1*/
            "The book numbers are 4, 1, 3, 2 from the left. Let's move the lever in the order \"second, fourth, third, first\" from the left.", /*h2*/
            "Combining the upper body and lower body of the robot is completed.", /*h3*/
            "When you use a telescope in the window, you can see the snow dharma, rearrange the robots from the left in the order \"upper left, both hands up, upper right, both hands down\". ", /*h4*/
            "Roman numerals written on Tarot cards \"XIIVXIIIVXIX\" Let's push the buttons of the red door in this order. ", /*h5*/
            "Let's push the three red buttons in this order \"top, left, right, left, right, top\" order of the globe. ", /*h6*/
            "Lights with no light bulbs are near the bookshelf, so let's install a light bulb.", /*h7*/
            "Combining the numbers in the lights of the two lights will result in \"6645\" so let's type in the blue door. ",/*h8*/
            "Because there is a knife in the blue box, let's get it", /*h9*/
            "Let's cut off the different parts of the sofa with a knife.", /*h10*/
            "Let's enter the bowls on the shelf that are shining blue in the buttons on the sofa.", /*h11*/
            "From the START to the GOAL ore sample will follow \"◯ △ ◯ □ □ △ △ △ □\" in order, \"left, down, right, down, left, left, up, up\", so enter the green door. ", /*h12*/
            "Because there is a coin near the window, I will get it.", /*h13*/
            "Let's give the pig a coin.", /*h14*/
            "When you look at the window with the telescope you can see the clouds: red \"9:15 \" blue \"3: 00\" green \"6:00\", when applying the three times to the calculation formula it will be \"6:15\" Let's enter. ", /*h15*/
            "Let's combine key parts ", /*h16*/
            "Let's use a small key for desk drawers", /*h17*/
            "When measuring instruments are used for large ore in each room, it becomes yellow 3 red 4 blue 1 green 4 respectively, so let's input it to the instrument of the meter.", /*h18*/
            "Let's use the instrument in the key box with the key", /*h19*/
            "If you derive the corresponding alphabet from the name and number of the ore like \"RUBY 1 R\", it will be \"REA\" \"LME\"so enter it in the key box. ", /*h20*/
            "Let's escape with the key." /*k1*/
    };

    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Stores the step both in memory and under the PlayerPrefs key "HintCt". This class never
    /// reads that key back, so after a restart the caller must pass the saved value in again.
    /// </summary>
    public void setHintCt(int intCt){
        PlayerPrefs.SetInt("HintCt",intCt);
        this.hintCt = intCt;
    }

    /// <summary>
    /// Every system language other than Japanese gets the English text.
    /// </summary>
    public string getHintText()
    {
		if (Application.systemLanguage != SystemLanguage.Japanese) {
			// A step equal to the array length (22) is one past the last row, so a fixed "nothing
			// left" message replaces a lookup. For example, hintCt 21 returns the escape hint and
			// 22 returns the message.
			if (this.hintCt == HintEnArray.Length)
			{
				return "It looks like nothing anymore. Let 's leave the room soon.";
			}
			else
			{
				return HintEnArray[this.hintCt];
			}
		}else{
			if (this.hintCt == HintArray.Length)
			{
				return "もう何もないみたい。早く部屋を出よう。";
			}
			else
			{
				return HintArray[this.hintCt];
			}
		}

    }

    public void setHintNum(int num){
        intHintNum = num;
    }

    /// <summary>
    /// Follows the same language choice and end-of-list rule as getHintText, but reads the answer
    /// arrays.
    /// </summary>
    public string getAnswerText()
    {
		if (Application.systemLanguage != SystemLanguage.Japanese) {
			if (this.hintCt == this.AnswerEnArray.Length)
			{
				return "It looks like nothing anymore. Let 's leave the room soon.";
			}
			else
			{
				return this.AnswerEnArray[this.hintCt];
			}
		} else{
			if (this.hintCt == AnswerArray.Length)
			{
				return "もう何もないみたい。早く部屋を出よう。";
			}
			else
			{
				return AnswerArray[this.hintCt];
			}
		}

    }

    /// <summary>
    /// Lets a caller show the player's chosen kind of text without knowing which was chosen. For
    /// example, after setHintNum(2) this returns getAnswerText() for the current step.
    /// </summary>
    public string getTextHintOrAns(){
        if (intHintNum == 1) {
            return getHintText();
        }else if(intHintNum == 2){
            return getAnswerText();
        }else{
            return string.Empty;
        }
    }

    public int getHintCt(){
        return hintCt;
    }
}
