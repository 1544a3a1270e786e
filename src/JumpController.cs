/*
 * Runs one play session of the helix jumping game as a shared singleton. Initialize resets run
 * state and fills the pool of map indices, GetRandomNum hands out unused indices, and rotateSpeed,
 * read each physics step by effectsMove, is flipped and slowed by MapReverse and brought back to
 * full magnitude by RestoreSpeed. Scoring flows from AddScore, AddScoreWithTime and
 * AddScoreByJumpBoard into SetScore, which raises word tips, skin unlocks and the ballUI label.
 * GameEnd sets isDie, which halts rotation, then either offers one diamond-paid revive or shows
 * the score panel; the collapse chain destroys the first child of helixRot one at a time, 0.05 s
 * apart.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using DG.Tweening;
using UnityEngine.SceneManagement;
using welvabex;

public class JumpController : CSharpSingleton<JumpController>, IInitialize
{

	/// <summary>
	/// Size of mapIndexs after Initialize fills it; GetRandomNum draws positions from 0 to this
	/// count minus one.
	/// </summary>
	private int mapIndexCount = 0;							//记录map位置总长度
	/// <summary>
	/// Counts helices created so far; GetPrefabName uses it to pick a jump board every
	/// JumpConst.showJumpHelixNum helices.
	/// </summary>
	public int curHelixNum = 1;                                 //记录当前场景中的木桩数量
    /// <summary>
    /// Multiplier for point awards, raised by one on each MapReverse, so the third layer gives 30
    /// from AddScore and 300 from AddScoreByJumpBoard.
    /// </summary>
    private int curPageNum = 1;                                 //记录当前处于第几个木桩（计算得分用到）


    // ----------------- 移动速度控制 -------------------------
    public bool controlIsSpot = false;						//用于控制移动速度
    public bool controlIsStart = false;						//是否第一次按下屏幕

	//-------------游戏UI数值设置--------------------
	public RollballStop ballUI;								//游戏主界面ui
	public TipPanel tipPanel;								//上方提示ui
	public int curScore = 0;
	private int curAddScoreIndex = 0;

	//---------------记录分数类型---------------------
	public float addScoreTime = 1;

	//---------------检测的颜色--------------------
	private Color jumpBoardColor;

	//--------------是否进入坍塌过程---------------
	public bool isCollapsing = false;

	//-------------获取角色附着的脚本-----------------
	public CameraMove myCameraMove;


	#region 动画特效脚本
	public BackAudio myBackAudio;							//背景音乐
	public Transform helixParent;							//木桩的父节点
	public Transform Cylinder;								//中间的圆柱体
	public GameObject helix00;								//新手第一个得分木桩
	public effectsMove ball;								//绕中心旋转的对象
	public effectsMove cameraMove;
	public BallJump ballJump;								//小球跳动部分
	public HelixRot helixRot;								//位置控制脚本
	public BackColorChange backColor;						//背景颜色变化脚本
	#endregion


	//-------------记录当前的稻草人创建对象----------
	private Transform curHelixCreate;


	//------------是否开始计分------------------
	public bool startScore = false;

	//------------记录当前木桩的旋转方向和速度------
	private float[] addScoreTimes = { 1f, 0.8f, 0.6f, 0.5f, 0.5f, 0.4f, 0.4f, 0.3f, 0.2f, 0.1f }; //记录每次进入下一个木桩的时间
	/// <summary>
	/// Degrees turned per physics step by each effectsMove; the sign gives the direction and is
	/// what GetPrefabName reads to choose a Reverse prefab.
	/// </summary>
	public float rotateSpeed = 1.8f;						//木桩旋转的速度
	/// <summary>
	/// Magnitude that MapReverse leaves after flipping, so 1.8 becomes -0.3.
	/// </summary>
	private float jianshu = 0.3f;							//每次反转后将速度减小的数值
	/// <summary>
	/// Magnitude that RestoreSpeed puts back while keeping the current sign.
	/// </summary>
	private float normalSpeed = 1.8f;						//速度改变时恢复的正常速度

	//----------------当前得分或者死亡------------------
	public bool IsDie
	{
		get { return isDie; }
	}
	/// <summary>
	/// Set by GameEnd and by Pause(true); while it is true, effectsMove stops turning.
	/// </summary>
	private bool isDie = false;

	//使用列表存储可用的位置索引
	public List<int> mapIndexs = new List<int>();


	//---------------记录当前木桩是否掉落----------------
	public bool jumpDieLeft = false;
	public bool droped = false;


	//---------------记录复活次数------------
	private int reLiveNum = 0;
	/// <summary>
	/// Since reLiveNum is reset only in Initialize, a run allows at most this many revives.
	/// </summary>
	private int maxReliveNum = 1;


	//---------------记录当前木桩类型------------
	public int curHelixItemnum = 0;


	//-------------记录坍塌木桩的位置-----------------
	private float curCollapseY = 0;


	//-----------记录材质改变的下标-------------
	public int curHelixMatIndex = 0;
	/// <summary>
	/// Each material and colour index runs from 0 to its max minus one and then wraps back to 0.
	/// </summary>
	private int maxHelixMatIndex = 4;
	private int curCylinderMatIndex = 0;
	private int maxCylinderMatIndex = 4;
	private int curBackColorIndex = 0;
	private int maxBackColorIndex = 4;

	public int CurHelixMatIndex
	{
		get { return curHelixMatIndex; }
	}


	//-----------砖石数量-------------
	public List<int> existIndexs = new List<int>();
	/// <summary>
	/// Cached count of goods id 1001, the id AddDiamond adds to; refreshed in Initialize and
	/// AddDiamond, and compared with JumpConst.reliveDiamond in GameEnd.
	/// </summary>
	private int diamond = 0;


	//-------------板子的位置-------------
	public Vector3 curJumpBoardPos;

	//-------------记录分数的提示--------------------
	private int curThousandNum = 0;
	/// <summary>
	/// Word-tip stage already shown; SetScore advances it one stage at a time.
	/// </summary>
	private ScoreType curScoreType;

	//-------------记录解锁的皮肤类型------------------------
	private UnlockScoreType curUnlockType;

	//-------------记录背景音乐类型----------------
	private int curMusicIndex = 0;
	//-------------清除跳动木桩的位置索引------------
	public void ResetExistIndexs()
	{
		existIndexs.Clear();
	}


	//------------------用于其初始化------------------
	public void Initialize()
	{
		// Restores run state so a reloaded scene starts at score 0 with speed 1.8 on layer 1.
		reLiveNum = 0;
		addScoreTime = 1;
		curAddScoreIndex = 0;

		curHelixMatIndex = 0;
		curCylinderMatIndex = 0;
		curBackColorIndex = 0;
		curMusicIndex = 0;

		curCollapseY = 0;

		droped = false;
		jumpDieLeft = false;

		isCollapsing = false;
		startScore = false;
		isDie = false;

		curScore = 0;
		curThousandNum = 0;
		curScoreType = ScoreType.Score_normal;
		curUnlockType = UnlockScoreType.Lock_normal;

		mapIndexs.Clear();

		rotateSpeed = 1.8f;    //初始速度固定，还原速度
		curHelixNum = 1;
		curPageNum = 1;

		// The pool holds 7 to 39 and 46 to 77, 65 indices in all; 40 to 45 and values below 7 are
		// never handed out.
		for (int i = 7; i < 40; i++)
		{
			mapIndexs.Add(i);
		}

		for (int i = 46; i < 78; i++)
		{
			mapIndexs.Add(i);
		}

		mapIndexCount = mapIndexs.Count;

		// Clearing the used list together with the pool lets GetRandomNum reuse any index in the
		// new run.
		existIndexs.Clear();

		jumpBoardColor = new Color(100 / 255f, 160 / 255f, 1, 1);

		// The balance is read here; later changes made other than through AddDiamond are not
		// reflected in diamond.
		diamond = WelvaBexRank.getSelfGoods(AppStart.tdqq, 1001, 0);
	}

	//--------------添加砖石---------------------
	public void AddDiamond(int _num)
	{
		// Adds to the stored balance first, then rereads it so the cached field matches, then
		// refreshes the ball effect and the label.
		WelvaBexRank.addSelfGoods(AppStart.tdqq, 1001, _num, 0);
		diamond = WelvaBexRank.getSelfGoods(AppStart.tdqq, 1001, 0);
		ballJump.AddDiamond();
		ballUI.SetDiamond();
	}

	//--------------得到跳动板子的颜色-----------------
	public Color GetJumpBoardColor()
	{
		return jumpBoardColor;
	}


	//--------------用于回收--------------------
	public void UnInitialize()
	{

	}


	//---------------随即数count----------------
	//随机取出一个索引，并记录到已使用列表中，避免重复
	public int GetRandomNum()
	{
		// Draws from the pool and, on an index already in existIndexs, draws again recursively;
		// each call therefore needs at least one unused index, which ResetExistIndexs or
		// Initialize restore.
		int value = mapIndexs[Random.Range(0, mapIndexCount)];

		if (existIndexs.Contains(value))
		{
			return GetRandomNum();
		}
		else
		{
			existIndexs.Add(value);
			return value;
		}
	}

	//---------------反转-------------------
	public void MapReverse()
	{
		// Each reversal also moves scoring on to the next layer.
		CalculatePageCount();          //记录木桩层数

		// Flips direction, then keeps only the sign and sets the slow magnitude: 1.8 gives -0.3
		// and -0.3 gives 0.3.
		rotateSpeed *= -1;

		if (rotateSpeed < 0)
		{
			rotateSpeed = -1 * jianshu;
		}
		else
		{
			rotateSpeed = jianshu;
		}
	}

	//---------------第一次按键的时候通知ballJump开始计数-----------
	public void StartScore()
	{
		// Only the first call starts ballJump's timed scoring; later calls return at once.
		if (startScore)
		{
			return;
		}
		startScore = true;
		ballJump.StartAddScore();
	}


	//---------------用于修改分数计数------------------
	private void CalculatePageCount()
	{
		curPageNum++;
	}




	//-------------还原速度-------------
	public void RestoreSpeed()
	{
		// Keeps the direction and restores the full magnitude, so -0.3 becomes -1.8.
		if (rotateSpeed < 0)
		{
			rotateSpeed = -1 * normalSpeed;
		}
		else
		{
			rotateSpeed = normalSpeed;
		}
	}


	//---------------更改加载的木桩个数-------------------------
	public void CalculateHelixCount()
	{
		curHelixNum++;
	}


	//---------------刷新的木桩个数-----------------
	public string GetPrefabName()
	{
		StringBuilder sb = new StringBuilder();
		// A multiple of showJumpHelixNum picks the jump board and any other count the normal
		// helix; a negative speed adds Reverse, giving for example Prefabs/Jump/HelixJumpReverse.
		if (curHelixNum % JumpConst.showJumpHelixNum != 0)
		{
			sb.Append("Prefabs/Jump/HelixNormal"); //指定普通木桩的地址
		}
		else
		{
			sb.Append("Prefabs/Jump/HelixJump"); //指定跳动板子的地址
		}

		if (rotateSpeed < 0)
		{
			sb.Append("Reverse");    //跳动板子的方向
		}

		return sb.ToString();
	}


	//----------------用于增加分数-------------------
	public void AddScore()
	{
		// Points scale with the layer: layer 4 adds 40.
		curScore += curPageNum * 10;

		// ballUI is filled in by RollballStop.Initialize; until then only curScore changes.
		if (ballUI != null)
		{
			SetScore(curScore);
			ShowTip(curPageNum * 10);
		}
	}

	//-----------------每秒加分-------------------
	public void AddScoreWithTime()
	{
		// One point per call, with no layer scaling.
		curScore += 1;

		if (ballUI != null)
		{
			SetScore(curScore);
		}
	}


	//-----------------设置分数提示--------------------
	private void SetScore(int _num)
	{
		// Word tips appear in the order 1, 50, 100, each only when the previous stage is the
		// current one, so each shows at most once per run.
		if (_num / 1000 > curThousandNum)
		{
		}
		else if (_num >= 100)
		{
			if (curScoreType == ScoreType.Score_50)
			{
				curScoreType = ScoreType.Score_100;
				ShowWordTip(GetTip(JumpConst.score100s));
			}
		}
		else if (_num >= 50)
		{
			if (curScoreType == ScoreType.Score_1)
			{
				curScoreType = ScoreType.Score_50;
				ShowWordTip(JumpConst.score50);
			}
		}
		else if (_num >= 1 && curScoreType == ScoreType.Score_normal)
		{
			curScoreType = ScoreType.Score_1;
			ShowWordTip(JumpConst.score1);
		}

		//当分数大于100的时候，解锁皮肤
		if (_num >= 100 && _num < 1000)
		{
			// Skin unlocks step through 100, 1000, 5000, 10000 and 20000, each only from the stage
			// before it; at 1200 after the 100 unlock, the branch below 5000 moves to Lock_1000
			// and opens Jump_sphere02.
			if (curUnlockType == UnlockScoreType.Lock_normal)
			{
				curUnlockType = UnlockScoreType.Lock_100;
				UnlockSkin(GameControl.Jump_sphere01); //id为2001的皮肤
			}
		}
		else if (_num < 5000)
		{
			if (curUnlockType == UnlockScoreType.Lock_100)
			{
				curUnlockType = UnlockScoreType.Lock_1000;
				UnlockSkin(GameControl.Jump_sphere02);
			}
		}
		else if (_num < 10000)
		{
			if (curUnlockType == UnlockScoreType.Lock_1000)
			{
				curUnlockType = UnlockScoreType.Lock_5000;
				UnlockSkin(GameControl.Jump_sphere03);
			}
		}
		else if (_num < 20000)
		{
			if (curUnlockType == UnlockScoreType.Lock_5000)
			{
				curUnlockType = UnlockScoreType.Lock_10000;
				UnlockSkin(GameControl.Jump_sphere04);
			}
		}
		else
		{
			if (curUnlockType == UnlockScoreType.Lock_10000)
			{
				curUnlockType = UnlockScoreType.Lock_20000;
				UnlockSkin(GameControl.Jump_sphere05);
			}
		}

		// The label is updated on every call, whichever tier branches ran.
		ballUI.SetScore(_num);

	}

	//----------根据分数显示解锁界面--------------
	private void UnlockSkin(int _num)
	{
		// Opens the unlock panel with the game key jump and the skin id.
		MonoSingleton<UIManager>.GetInstance.ShowUI(UINameEnum.UnLockSkinPanel, false, null, "jump", _num);

	}

	//----------随机显示分值--------------
	private string GetTip(string[] tips)
	{
		// Picks one string at random from the array.
		return tips[UnityEngine.Random.Range(0, tips.Length)];
	}


	//--------------用于在拍板上增加分数------------
	public void AddScoreByJumpBoard()
	{
		// Board landings pay ten times a normal award: layer 2 adds 200.
		curScore += curPageNum * 100;

		ShowTip(curPageNum * 100);
		SetScore(curScore);

		// Steps through addScoreTimes and stays on the last entry: the first landing gives 0.8,
		// and from the ninth on it is 0.1.
		if (curAddScoreIndex < addScoreTimes.Length - 1)
		{
			curAddScoreIndex++;
		}
		addScoreTime = addScoreTimes[curAddScoreIndex];

		// Ends the collapse so the next landing can start a new one through StartCollapse.
		isCollapsing = false;
	}


	//-------------游戏结束-------------1-
	public void GameEnd()
	{
		// Repeated calls while dead or paused do nothing.
		if (IsDie)
		{
			return;
		}
		isDie = true;   //是为了控制木桩停止旋转

		ballJump.GameEnd(); //控制人物的动画

		controlIsSpot = true;  //控制人物停止旋转
		MonoSingleton<UIManager>.GetInstance.DestroyAll();//先销毁所有UI

		// A revive is offered only with enough cached diamonds and no revive used yet; the panel
		// receives ReLive and DontRelive as its two callbacks.
		if (diamond >= JumpConst.reliveDiamond && reLiveNum < maxReliveNum)
		{
			MonoSingleton<UIManager>.GetInstance.ShowUI(UINameEnum.FuHuoPanel, false, null, new EventDelegate.Callback(ReLive), new EventDelegate.Callback(DontRelive));
			// Keeps isDie set while the revive panel is up.
			Pause(true);
			return;

		}
		else
		{
			ShowGameEnd();
		}
	}

	//------------控制停止----------
	public void Pause(bool _active)
	{
		isDie = _active;
		// Resuming lifts the ball 0.05 and pins its local x and z, so every resume moves it
		// slightly upward.
		if (!_active)
		{
			float _changeY = 0.05f;
			Vector3 _curBallPosition = ballJump.transform.localPosition;
			ballJump.transform.localPosition = new Vector3(0.4735f, _curBallPosition.y + _changeY, -3.08f);

		}
	}

	//--------------点击游戏复活按钮之后-------------- 
	void ReLive()
	{
		controlIsSpot = false; //设置该变量为false的话，触发按钮事件的时候，就可以改变木桩的速度，所有要设置为false，在游戏真正开始之后继续设置为true

		MonoSingleton<UIManager>.GetInstance.HideUI(UINameEnum.FuHuoPanel);   //先隐藏复活提示界面

		//消耗钻石
		WelvaBexRank.useSelfGoods(AppStart.tdqq, 1001, JumpConst.reliveDiamond, 0);

		//重新显示游戏界面
		MonoSingleton<UIManager>.GetInstance.ShowUI(UINameEnum.RollballStop);
		MonoSingleton<UIManager>.GetInstance.ShowUI(UINameEnum.TipPanel);

		Debug.Log(ballJump.transform.localPosition + "     " + ballJump.transform.position + "  " + (myCameraMove.transform.localPosition.y + 2) + "       " + (curCollapseY + 2));

		// The ball is placed back in one of two ways: still on a layer, it goes 2 above the
		// camera's local y; after a drop, its world position goes 2 above curCollapseY. The
		// distance moved is sent to analytics with an up or down suffix.
		float cha;
		if (!droped)
		{
			cha = (myCameraMove.transform.localPosition.y + 2) - ballJump.transform.localPosition.y;
			ballJump.transform.localPosition = new Vector3(0.4735f, myCameraMove.transform.localPosition.y + 2, -3.08f);

			Dictionary<string, string> parameters = new Dictionary<string, string>();
			parameters.Add("cha", cha.ToString() + "up");
			LyAnalytics.eventNum(JumpConst.Umeng_helix_relive, parameters);

			Debug.Log("上一层");
		}
		else
		{
			cha = curCollapseY - ballJump.transform.position.y;
			ballJump.transform.position = new Vector3(-0.07f, curCollapseY + 2, -1.71f);

			Dictionary<string, string> parameters = new Dictionary<string, string>();
			parameters.Add("cha", cha.ToString() + "down");
			LyAnalytics.eventNum(JumpConst.Umeng_helix_relive, parameters);
			Debug.Log("下一层");
		}

		// Gravity is switched on so the placed ball falls onto the layer.
		ballJump.transform.GetComponent<Rigidbody>().useGravity = true;


		// Pause(false) clears isDie and adds the 0.05 lift on top of the placement.
		Pause(false);
		isDie = false;
		// Counting the revive closes the offer in any later GameEnd this run.
		reLiveNum++;

	}


	//-------------设置是否掉落---------------
	public void SetDrop(bool _active)
	{
		droped = _active;
	}


	//--------------设置角色是否左边死亡--------------
	public void SetJumpLeft(bool _left)
	{
		jumpDieLeft = _left;
	}


	#region 游戏结束设置结束界面

	//-------------设置游戏不能复活的情况-------------
	void DontRelive()
	{
		MonoSingleton<UIManager>.GetInstance.HideUI(UINameEnum.FuHuoPanel);
		ShowGameEnd();
	}


	//-------------游戏结束显示结束界面---------------
	void ShowGameEnd()
	{
		// Score panel args in order: the replay, return and ranking callbacks, the rank key and
		// the final score.
		MonoSingleton<UIManager>.GetInstance.ShowUI(UINameEnum.RollballScore, false, null, new EventDelegate.Callback(Replay), new EventDelegate.Callback(Return), new EventDelegate.Callback(Ranking), AppStart.tdqq_lxty, curScore);

		// The level-fail ad opens here; the event is reported only when the ad succeeds.
		LyAds.openAd(JumpConst.Ad_helix_level_fail, (isSuccess) =>
		{
			if (isSuccess)
			{
				LyAnalytics.eventNum(JumpConst.Umeng_helix_level_fail);
			}
		});
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add("score", curScore.ToString());
		Debug.Log("游戏时长" + Time.timeSinceLevelLoad);
		// Play time is reported as whole seconds since the scene loaded, with the score as a
		// parameter.
		LyAnalytics.eventValue(JumpConst.Umeng_helix_FailTime, parameters, (int)Time.timeSinceLevelLoad);
	}


	//-------------点击排行回调-------------------
	void Ranking()
	{
	}

	//-------------点击返回的回调-----------------
	public void Return()
	{
		// Resets the score and loads the start scene, then clears the UI.
		LyAds.closeAllBannerAd();
		curScore = 0;
		SceneManager.LoadScene("StartScene");
		MonoSingleton<UIManager>.GetInstance.DestroyAll();

	}

	//-------------点击重玩的回调-----------------
	public void Replay()
	{
		curScore = 0;
		MonoSingleton<UIManager>.GetInstance.DestroyAll();
		SceneManager.LoadScene("JumpyBallScene");
	}
	#endregion


	//------------------用于隐藏提示---------------
	public void HideTip()
	{
		ballUI.HideTip();
	}



	//----------------用于控制摄像机的移动-------------
	public void CameraFollow(bool _active)
	{
		myCameraMove.Follow(_active);
	}




	//----------------用于控制木桩坍塌-----------------
	public void StartCollapse()
	{
		Debug.LogWarning("开始坍塌");
		// Only the first landing starts the chain; later ones return while isCollapsing is set.
		if (isCollapsing)
		{
			return;//表示不是第一次落地
		}

		Debug.LogWarning("进入坍塌");
		isCollapsing = true;
		CollapseOne();  //坍塌顺序
	}


	//-------------结束坍塌------------------
	public void EndCollapseOne()
	{
		Debug.Log("[JumpController] ==》》 一个坍塌完毕");
		// Removes the helix that finished collapsing; Unity destroys it at the end of the frame,
		// so the next step waits 0.05 s before GetChild(0) is read again.
		UnityEngine.Object.Destroy(helixRot.transform.GetChild(0).gameObject);//销毁该对象

		DG.Tweening.Sequence mySequence = DOTween.Sequence();
		mySequence.InsertCallback(0.05f, () => CollapseOne());
	}

	//-----------上一个动画销毁之后，开始下一个动画---------
	void ContinueCollapse()
	{
		curHelixCreate = helixRot.transform.GetChild(0);//获取旋转对象的第一个子对象
		HelixCreate _info = curHelixCreate.GetComponent<HelixCreate>();
		if (_info != null)
		{
			_info.ContinueCollapse();
			//调用curHelixCreate的方法进行坍塌，直到最后一个坍塌完毕

		}
		else
		{
			Debug.Log("为空");
			EndCollapseOne();
		}

	}


	//---------------一个木桩坍塌开始----------------
	void CollapseOne()
	{
		// Works on the first child of helixRot; a child without HelixCreate is destroyed straight
		// away and the chain moves on.
		curHelixCreate = helixRot.transform.GetChild(0);//获取旋转对象的第一个子对象
		HelixCreate _info = curHelixCreate.GetComponent<HelixCreate>();
		if (_info != null)
		{
			_info.StartCollapse();
			//调用curHelixCreate的方法进行坍塌，直到最后一个坍塌完毕

		}
		else
		{
			Debug.Log("为空");
			EndCollapseOne();
		}
	}


	//-----------------用于改变背景颜色--------------
	public void ChangeBackgroundColor()
	{
		// The index cycles 0 to 3, so 3 goes to 4 and wraps to 0; the helix and cylinder materials
		// change 0.3 s later.
		curBackColorIndex++;
		if (curBackColorIndex >= maxBackColorIndex)
		{
			curBackColorIndex -= maxBackColorIndex;

		}
		backColor.ChangeColor(curBackColorIndex, 2f);

		DG.Tweening.Sequence mySequence = DOTween.Sequence();
		mySequence.InsertCallback(0.3f, () => ChangeHelixAndCylinderColor());

	}


	//-------------修改木桩的材质----------------
	private void ChangeHelixAndCylinderColor()
	{
		curCylinderMatIndex++;
		curHelixMatIndex++;
		if (curHelixMatIndex >= maxHelixMatIndex)
		{
			curHelixMatIndex -= maxHelixMatIndex;

		}
		if (curCylinderMatIndex >= maxCylinderMatIndex)
		{
			curCylinderMatIndex -= maxCylinderMatIndex;
		}
		// Every active HelixCreate under helixRot gets the new material index.
		HelixCreate[] curhelixs = helixRot.transform.GetComponentsInChildren<HelixCreate>();
		foreach (HelixCreate heliCre in curhelixs)
		{
			if (heliCre != null)
			{
				heliCre.ChangeMaterial(curHelixMatIndex);
			}
		}

		Cylinder.GetComponent<CylinderChange>().SetCylinderMaterial(curCylinderMatIndex);
	}





	//---------用于在ui界面显示分数提示-------------
	public void ShowTip(object _word)
	{
		// Prefixes the value with a plus sign, so 30 shows as + 30.
		GameControl.GetInstance.myTip.ShowTip("+ " + _word.ToString());
	}


	//--------------用于在ui界面显示分值提示---------
	public void ShowWordTip(string _word)
	{
		// Any exception from the tip display is caught and logged, so scoring carries on.
		try
		{
			GameControl.GetInstance.myTip.ShowWordTip(_word);
		}
		catch
		{
			Debug.Log("空");
		}
	}

	//-----------------背景音乐修改---------------
	public void ChangeBackMusic()
	{
		// Cycles through JumpConst.musicNum tracks, wrapping to 0 after the last.
		curMusicIndex++;

		if (curMusicIndex >= JumpConst.musicNum)
		{

			curMusicIndex -= JumpConst.musicNum;
		}
		myBackAudio.ChangeBackMusic(curMusicIndex);


	}


	//-------------设置背景音乐播放-------------------
	public void SetMusicMute(bool _mute)
	{
		myBackAudio.SetMute(_mute);
	}

	//-----------设置空气墙的位置-------------
	public void SetCollapsePosY(float _value)
	{
		// Height that ReLive uses to place the ball after a drop.
		curCollapseY = _value;
	}

	//--------------在加载管理器的时候监听木桩个数--------------
	public void CheckHelixNum()
	{
		// Removes at most one helix per call, the oldest at index 0, once the count passes
		// JumpConst.maxHelixNum.
		if (this.helixParent.childCount > JumpConst.maxHelixNum)
		{
			UnityEngine.Object.Destroy(this.helixParent.GetChild(0).gameObject);
		}
	}
}
