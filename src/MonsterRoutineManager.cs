/*
 * Generates the four-cell rows the game consumes and holds them in a first-in, first-out queue
 * built on a fixed 128 by 4 array. Update refills the queue when four or fewer rows remain,
 * running one Insert method per frame chosen by a priority chain over GameProcess.GameMode, game
 * time, score and a few flags. Every Insert method passes its rows to m_Array_Insert, which also
 * counts how many rows in a row put their 0 cell in the same column. GetNextArray pops the oldest
 * row. m_Array_Init must run before any insert.
 */
using UnityEngine;
using NortaLix;

public class MonsterRoutineManager : MonoBehaviour {

	/// <summary>
	/// Singleton reference assigned in Awake; the most recent Awake wins.
	/// </summary>
	public static MonsterRoutineManager Ins=null;

	void Awake () {
		Ins = this;
		// The flag is static, so it outlives this instance; clearing it here lets a new instance
		// insert magic boxes again.
		s_MagicBoxExist = false;
	}

	void Start () {
		// Allocates m_Array, which every insert below writes into.
		m_Array_Init ();
		for (int i=0;i<2 ; i++) {
			InsertWithRandomWithFourLimite();
		}
		for (int i=0;i<2 ; i++) {
			InsertCoinBox();
		}
	}

	public void InsertTwoHPBox(){
		int index;
		// After four straight rows with the 0 in one column, Random.Range(1, 4) gives an offset of
		// 1 to 3, so the new 0 moves to another column. For example, last 2 and offset 3 gives
		// (2+3)%4 = 1. Otherwise any column can be chosen.
		if(s_EmptyCount==4){
			index = (s_LastEmptyIndex + Random.Range(1, 4))%4;
		} else {
			index = Random.Range(0, 4);
		}
		int[] array = {2,2,2,2};
		array[index ] = 0;
		m_Array_Insert (array);
	}

	public void InsertMagicBox(){
		int index;
		if(s_EmptyCount==4){
			index = (s_LastEmptyIndex + Random.Range(1, 4))%4;
		} else {
			index = Random.Range(0, 4);
		}
		int[] array = {1,1,1,1};
		array[index ] = 0;
		// An offset of 1 to 3 from the 0 means the 3 never overwrites it, so the row keeps exactly
		// one 0.
		index = (index+Random.Range(1,4))%4;
		array[index] = 3;
		m_Array_Insert (array);
		// Within this class, the flag is cleared only in Awake and Reset.
		s_MagicBoxExist = true;
	}

	public void InsertBoomBox(){
		int index;
		if(s_EmptyCount==4){
			index = (s_LastEmptyIndex + Random.Range(1, 4))%4;
		} else {
			index = Random.Range(0, 4);
		}
		int[] array = {4,4,4,4};
		array[index ] = 0;
		m_Array_Insert (array);
	}

	public void InsertChainBox(){
		int numConnect = 2;
		for (int j=0, max=numConnect;j<max;j++) {
			// Each of the two rows always moves its 0 off the previous row's 0 column, with no
			// run-length check. When s_LastEmptyIndex is still -1 the result is 0 to 2, never
			// negative.
			int index = (s_LastEmptyIndex + Random.Range(1, 4))%4;
			int[] array = {5,5,5,5};
			array[index] = 0;
			m_Array_Insert (array);
		}
	}

	public void InsertDoubleLineBox(){
		int index;
		if(s_EmptyCount==4){
			index = (s_LastEmptyIndex + Random.Range(1, 4))%4;
		} else {
			index = Random.Range(0, 4);
		}
		int[] array = {1,1,1,1};
		array[index ] = 0;
		index = (index+Random.Range(1,4))%4;
		array[index] = 6;
		m_Array_Insert (array);
		// The second row puts its 0 in the column that holds 6 in the first row. The first row was
		// inserted earlier, so it is popped first.
		array = new int[]{1,1,1,1};
		array [index] = 0;
		m_Array_Insert (array);
	}

	public void InsertWithRandomWithFourLimite(){
		int index;
		if(s_EmptyCount==4){
			index = (s_LastEmptyIndex + Random.Range(1, 4))%4;
		} else {
			index = Random.Range(0, 4);
		}
		int[] array = {1,1,1,1};
		array[index] = 0;
		m_Array_Insert (array);

	}

	public void InsertBombBox(){
		// In mode 3, Update counts this down and blocks magic, fireworks and bomb rows until it
		// reaches 0. Other modes never decrement it.
		BombTime = 5f;
		int index;
		if(s_EmptyCount==4){
			index = (s_LastEmptyIndex + Random.Range(1, 4))%4;
		} else {
			index = Random.Range(0, 4);
		}
		int[] array = {1,1,1,1};
		array[index] = 0;
		index = (index+Random.Range(1,4))%4;
		array[index] = 8;
		m_Array_Insert (array);
	}

	public void InsertFireworksBox(){
		int index;
		if(s_EmptyCount==4){
			index = (s_LastEmptyIndex + Random.Range(1, 4))%4;
		} else {
			index = Random.Range(0, 4);
		}
		int[] array = {1,1,1,1};
		array[index] = 0;
		index = (index+Random.Range(1,4))%4;
		array[index] = 9;
		m_Array_Insert (array);
	}

	public void InsertCoinBox(){
		int index;
		if(s_EmptyCount==4){
			index = (s_LastEmptyIndex + Random.Range(1, 4))%4;
		} else {
			index = Random.Range(0, 4);
		}
		int[] array = {1,1,1,1};
		array[index] = 0;
		index = (index+Random.Range(1,4))%4;
		array[index] = 7;
		m_Array_Insert (array);
	}

	public void InsertCoinParty(){
		bool fromLeft = OtherTool.RandomSuccess(0.5f);
		// If the last 0 already sits in the sweep's starting column, nothing is inserted. The
		// queue stays short, so Update tries again on a later frame.
		if(s_LastEmptyIndex==(fromLeft?0:3)){
			return;
		}
		for (int i=0;i<4 ; i++) {
			int[] array = {7,7,7,7};
			// The 0 walks one column per row, 0 to 3 from the left or 3 to 0 from the right, and a
			// plain row with its 0 in column 1 follows.
			array[fromLeft?i:3-i] = 0;
			m_Array_Insert (array);
		}
		m_Array_Insert(new int[4]{1,0,1,1});
	}

	public void InsertBigCoinParty(){
		// The four-in-a-column limit is not applied to these 15 rows, although m_Array_Insert
		// still updates the run counters.
		for (int i=0;i<15 ; i++) {
			int[] array = {7,7,7,7};
			int index = Random.Range(0,4);
			array[index ] = 0;
			m_Array_Insert (array);
		}

	}

	#region 
	public void Insert(int[] source){
		m_Array_Insert (source);
	}
	#endregion

	/// <summary>
	/// Refills with the same two plain rows and two coin rows as Start. The run counters and
	/// BonusCount are left unchanged.
	/// </summary>
	public void Reset(){
		m_Array_Clear ();
		for (int i=0;i<2 ; i++) {
			InsertWithRandomWithFourLimite();
		}
		for (int i=0;i<2 ; i++) {
			InsertCoinBox();
		}
		s_MagicBoxExist = false;
	}

	void Update () {
		if(GameProcess.GameMode==3){
			if (BombTime > 0) {
				BombTime -= Time.deltaTime;
			}
			// Only one Insert method runs per frame. Methods that add several rows can push the
			// length above 4.
			if(m_ContantLength<=4){
				// The first branch whose conditions pass wins. RandomSuccess is only called once
				// the && terms before it hold.
				if(GameProcess.Ins.GameTime>=1f&&!s_MagicBoxExist&&BombTime<=0f&&CameraEffectMagicMirror.Ins.LeftTime<=0f&&OtherTool.RandomSuccess(0.5f)){
					InsertMagicBox();
				}
				else if(GameProcess.Ins.GameTime>=0f&&OtherTool.RandomSuccess(0.3f)){
					InsertTwoHPBox();
				}
				else if(GameProcess.Ins.GameTime>=5f&&!s_JustInsertChain&&OtherTool.RandomSuccess(Mathf.Lerp(0.3f,0.4f,GameProcess.Ins.GameTime/70f))){
					InsertChainBox();
					// The return skips the flag reset below, so the next refill cannot pick a
					// chain again. Every other branch clears the flag.
					s_JustInsertChain=true;
					return;
				}
				else if(GameProcess.Ins.GameTime>=10f&&OtherTool.RandomSuccess(0.4f)){
					InsertDoubleLineBox();
				}
				else if(GameProcess.Ins.GameTime>=1f&&!GamerRobot.Ins.IsAIState&&BombTime<=0f&&OtherTool.RandomSuccess(Mathf.Lerp(0.1f,0.5f,GameProcess.Ins.GameTime/150f))){
					InsertFireworksBox();
				}
				else if(GameProcess.Ins.GameTime>=1f&&!GamerRobot.Ins.IsAIState&&BombTime<=0f&&OtherTool.RandomSuccess(Mathf.Lerp(0.05f,0.2f,4f/GameProcess.Ins.GameTime))){
					InsertBombBox();
				}
				else if(!GamerRobot.Ins.IsAIState&&OtherTool.RandomSuccess(Mathf.Lerp(0.3f,0.5f,GameProcess.Ins.GameTime/70f))){
					InsertCoinBox();
				}
				else {
					InsertWithRandomWithFourLimite();
				}
				s_JustInsertChain=false;
			}
		}
		else{
			if(m_ContantLength<=4){
				// The score bounds are exclusive. BonusCount opens each window only once and in
				// order, so at most three big coin parties are inserted.
				if((GameProcess.Ins.Score>150&&GameProcess.Ins.Score<200&&BonusCount==0)||(GameProcess.Ins.Score>650&&GameProcess.Ins.Score<700&&BonusCount==1)||(GameProcess.Ins.Score>1200&&GameProcess.Ins.Score<1300&&BonusCount==2)){
					BonusCount++;
					InsertBigCoinParty();
				}
				else if(GameProcess.Ins.Score>=110&&GameProcess.Ins.GameTime>=10f&&!s_MagicBoxExist&&CameraEffectMagicMirror.Ins.LeftTime-Mathf.Min(Mathf.Max(0f,GameProcess.Ins.GameTime-40f)*0.2f,4f)<=0f&&OtherTool.RandomSuccess(0.5f)){
					InsertMagicBox();
				}
				else if(GameProcess.Ins.Score>=40&&GameProcess.Ins.GameTime>=25f&&OtherTool.RandomSuccess(Mathf.Lerp(0.05f,0.2f,GameProcess.Ins.GameTime/70f))){
					InsertTwoHPBox();
				}
				else if(GameProcess.Ins.Score>=80&&GameProcess.Ins.GameTime>=45f&&!s_JustInsertChain&&OtherTool.RandomSuccess(Mathf.Lerp(0.1f,0.25f,GameProcess.Ins.GameTime/70f))){
					InsertChainBox();
					s_JustInsertChain=true;
					return;
				}
				else if(GameProcess.Ins.Score>=200&&GameProcess.Ins.GameTime>=70f&&OtherTool.RandomSuccess(Mathf.Lerp(0.1f,0.3f,GameProcess.Ins.GameTime/70f))){
					InsertDoubleLineBox();
				}
				else if(GameProcess.Ins.GameTime>=40f&&!GamerRobot.Ins.IsAIState&&OtherTool.RandomSuccess(Mathf.Lerp(0f,0.4f,(GameProcess.Ins.GameTime-40f)/630f))){
					InsertCoinParty();
				}
				else if(!GamerRobot.Ins.IsAIState&&OtherTool.RandomSuccess(Mathf.Lerp(0.3f,0.5f,GameProcess.Ins.GameTime/70f))){
					InsertCoinBox();
				}
				else {
					InsertWithRandomWithFourLimite();
				}
				s_JustInsertChain=false;
			}
		}
	}

	public static bool s_MagicBoxExist;
	/// <summary>
	/// Number of big coin parties already inserted outside mode 3.
	/// </summary>
	public int BonusCount;
	float BombTime;
	protected bool s_JustInsertChain;
	/// <summary>
	/// Column of the most recent 0 cell, or -1 until the first one. s_EmptyCount is the run of
	/// consecutive 0s found in that column.
	/// </summary>
	protected int s_LastEmptyIndex=-1;
	protected int s_EmptyCount=0;

	#region 自定义2维数组
	protected int m_ContantLength;
	public int ContantLength{
		get{
			return m_ContantLength;
		}
	}
	protected int m_Height = 128;
	protected int m_Width = 4;
	protected int[,] m_Array;
	protected void m_Array_Init(){
		m_Array = new int[m_Height, m_Width];
		m_Array_Clear ();
	}
	protected void m_Array_Clear(){
		for (int i = 0; i < m_Height; i++) {
			for (int j = 0; j < m_Width; j++) {
				m_Array [i, j] = 0;
			}
		}
		m_ContantLength = 0;
	}
	/// <summary>
	/// Copies from the top index downward, so each source row is read before it is overwritten. The
	/// highest count rows are dropped.
	/// </summary>
	protected void m_Array_GrowUp(int count){
		for (int height = m_Height - 1; height >= count; height--) {
			for (int width = 0; width < m_Width; width++) {
				m_Array [height, width] = m_Array [height - count, width];
			}
		}
	}
	/// <summary>
	/// The newest row goes to index 0 and the oldest sits at m_ContantLength-1. A 0 in the same
	/// column as the previous 0 extends the run; any other column restarts it at 1. For example,
	/// {1,0,1,1} after a run of 2 in column 1 makes the run 3.
	/// </summary>
	protected void m_Array_Insert(int[] source){
		m_Array_GrowUp (1);
		for (int i = 0, max = source.Length; i < max; i++) {
			m_Array [0, i] = source [i];
			if(source[i]==0){
				if(s_LastEmptyIndex==i){
					s_EmptyCount++;
				}
				else{
					s_EmptyCount = 1;
				}
				s_LastEmptyIndex=i;
			}
		}
		m_ContantLength++;
	}
	protected int[] m_Array_GetTop(){
		// An empty queue returns an all-zero row and changes no state.
		if (m_ContantLength == 0) {
			return new int[4];
		}
		int[] rtnArray = new int[m_Width];
		for (int i = 0; i < m_Width; i++) {
			// The popped row is zeroed so that cells past the length stay 0.
			rtnArray [i] = m_Array [m_ContantLength-1, i];
			m_Array [m_ContantLength-1, i] = 0;
		}
		m_ContantLength--;
		return rtnArray;
	}
	public virtual int[] GetNextArray(){
		return m_Array_GetTop ();
	}
	#endregion
	#region MyUnityCode
	/// <summary>
	/// Each component is fetched once on first use. Unity's == treats a destroyed component as
	/// null, so it is fetched again.
	/// </summary>
	protected Transform _m_Transform;
	protected Transform m_Transform{
		get{
			return (_m_Transform==null)?(_m_Transform=transform):_m_Transform;
		}
	}
	protected BoxCollider _m_BoxCollider;
	protected BoxCollider m_BoxCollider{
		get{
			return (_m_BoxCollider==null)?(_m_BoxCollider=GetComponent<BoxCollider>()):_m_BoxCollider;
		}
	}
	protected Rigidbody _m_Rigidbody;
	protected Rigidbody m_Rigidbody{
		get{
			return (_m_Rigidbody==null)?(_m_Rigidbody=GetComponent<Rigidbody>()):_m_Rigidbody;
		}
	}
	protected MeshRenderer _m_MeshRenderer;
	protected MeshRenderer m_MeshRenderer{
		get{
			return (_m_MeshRenderer==null)?(_m_MeshRenderer=GetComponent<MeshRenderer>()):_m_MeshRenderer;
		}
	}
	#endregion
}
