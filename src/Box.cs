/*
 * Drives one box on a line of the playfield: Show gives it a type id that sets its mesh, material,
 * scale and any child coin, bomb or fireworks object, and BeHit forwards a hit to the owning Line.
 * Boom, ComboBoom and ResetBoom destroy it with a particle burst from a child object that is
 * created the first time it is needed and hidden again 1.2 seconds later. The s_IsShow flag gates
 * every destruction path, so a box is destroyed once per Show. Materials are chosen by box type
 * and by GameProcess.BulletIndex, and a style-change event re-applies them to boxes that are
 * showing.
 */
using UnityEngine;
using NortaLix;
public class Box : MonoBehaviour {
	/// <summary>
	/// True from Show until Boom, ComboBoom, ResetBoom or Hide clears it; all four return early
	/// while it is false.
	/// </summary>
	bool s_IsShow=false;
	MeshFilter _m_MeshFilter;
	MeshFilter m_MeshFilter{
		get{
			return _m_MeshFilter ?? (_m_MeshFilter=GetComponent<MeshFilter>());
		}
	}
	Transform _m_Trans;
	Transform m_Trans{
		get {
			return _m_Trans ?? (_m_Trans=transform);
		}
	}
	BoxCollider _m_Collider;
	BoxCollider m_Collider{
		get {
			return _m_Collider ?? (_m_Collider=GetComponent<BoxCollider>());
		}
	}
	MeshRenderer _m_Renderer;
	MeshRenderer m_Renderer{
		get {
			return _m_Renderer ?? (_m_Renderer=GetComponent<MeshRenderer>());
		}
	}
	GameObject _m_ParticleObject;
	GameObject m_ParticleObject {
		get {
			// Reading this property creates the particle child from the LineSpwan prefab. It is
			// parented to the box with zeroed local rotation and position and unit scale, so it
			// sits on the box, and it starts inactive. Start reaches it through m_PSR, so the
			// child exists from Start on.
			if(_m_ParticleObject==null)
			{
				GameObject obj=Object.Instantiate(LineSpwan.Ins.m_BoxParticlePrefab);
				obj.transform.parent=m_Trans;
				obj.transform.localEulerAngles=Vector3.zero;
				obj.transform.localPosition=Vector3.zero;
				obj.transform.localScale=Vector3.one;
				_m_ParticleObject=obj;
				_m_ParticleObject.SetActive(false);
			}
			return _m_ParticleObject;
		}
	}
	ParticleSystem _m_Particle;
	ParticleSystem m_Particle{
		get{
			return _m_Particle ?? (_m_Particle=m_ParticleObject.GetComponent<ParticleSystem>());
		}
	}
	ParticleSystemRenderer _m_PSR;
	ParticleSystemRenderer m_PSR{
		get {
			return _m_PSR ?? (_m_PSR=m_ParticleObject.GetComponent<ParticleSystemRenderer>());
		}
	}
	/// <summary>
	/// Type ids used here are 1 to 9 and 21; Boom turns 2 into 21.
	/// </summary>
	int m_BoxType;
	[SerializeField]
	int m_Index;
	[SerializeField]
	Line m_Line;

	Coin m_Coin;
	Bomb m_Bomb;
	Fireworks m_Fireworks;
	/// <summary>
	/// Applies the current style straight after subscribing so the particle renderer matches it
	/// before the first style change.
	/// </summary>
	void Start()
	{
		GameProcess.Ins.OnStyleChanged+=OnStyleChanged;
		OnStyleChanged(GameProcess.Ins.BulletIndex);
	}
	void Update()
	{
		// Reads the backing field, so the fade starts only after m_Renderer has been fetched,
		// which Show does. RGB is kept and alpha is clamped below at zero, so -0.3 becomes 0.
		if(GameProcess.Ins.m_isAlphaEffect)
		{
			
			if(_m_Renderer!=null)
			{
				if(_m_Renderer.material!=null)
				{
					_m_Renderer.material.color=new Color(_m_Renderer.material.color.r, _m_Renderer.material.color.g, _m_Renderer.material.color.b,GameProcess.Ins.m_currentAlpha<0f? 0f :GameProcess.Ins.m_currentAlpha);
				}
			}
		}
	}
	/// <summary>
	/// Style 7 renders particles as PowerNodePool.NormalMesh and any other style as billboards. A
	/// showing box is re-shown with its own type so GetMaterial picks the matching set; this also
	/// resets its pose.
	/// </summary>
	void OnStyleChanged(int curnt)
	{
		if(curnt==7)
		{
			m_PSR.renderMode=ParticleSystemRenderMode.Mesh;
			m_PSR.mesh=PowerNodePool.NormalMesh;
		}
		else
		{
			m_PSR.renderMode=ParticleSystemRenderMode.Billboard;
		}
		if(s_IsShow)
		{
			Show(m_BoxType);
		}
	}
	public void BeHit()
	{
		m_Line.BeHit(m_Index);
	}
	/// <summary>
	/// Destroys the box in one step whatever its type, including a red box, which Boom needs two
	/// calls to destroy. A coin box still grants one coin, but bomb and fireworks boxes only hide
	/// their child, with no line count or camera shake.
	/// </summary>
	public void ComboBoom()
	{
		if(!s_IsShow)
			return;
		
		m_ParticleObject.SetActive(true);
		// ParticleHide deactivates the burst object after 1.2 seconds so it can be reused by the
		// next destruction.
		Invoke("ParticleHide",1.2f);
		m_Collider.enabled=false;
		m_Renderer.enabled=false;
		m_PSR.material=GetParticleMaterial();
		// Style 7 emits 9 particles and other styles emit 20; every destruction path uses this
		// same split.
		if(GameProcess.Ins.BulletIndex==7)
		{
			m_Particle.Emit(9);
		}
		else
		{
			m_Particle.Emit(20);
		}
		if(m_BoxType==3)//MagicBox
		{
			MonsterRoutineManager.s_MagicBoxExist=false;
		}
		else if(m_BoxType==7)//CoinBox
		{
			if(m_Coin!=null)
			{
				m_Coin.Hide();//(Coin)
			}
			CoinData.Ins.FUNC_GetCoin(1);
		}
		else if(m_BoxType==8)//BombBox
		{
			if(m_Bomb!=null)
			{
				m_Bomb.Hide();
			}
		}
		else if(m_BoxType==9)//FireworksBox
		{
			if(m_Fireworks!=null)
			{
				m_Fireworks.Hide();
			}
		}
		s_IsShow=false;
	}
	/// <summary>
	/// Same burst as ComboBoom but grants no coin and calls Clear on every child that has been
	/// created, whatever the current type.
	/// </summary>
	public void ResetBoom()
	{
		if(!s_IsShow)
			return;
		
		m_ParticleObject.SetActive(true);
		Invoke("ParticleHide",1.2f);
		m_Collider.enabled=false;
		m_Renderer.enabled=false;
		m_PSR.material=GetParticleMaterial();
		if(GameProcess.Ins.BulletIndex==7)
		{
			m_Particle.Emit(9);
		}
		else
		{
			m_Particle.Emit(20);
		}
		if(m_BoxType==3)//MagicBox
		{
			MonsterRoutineManager.s_MagicBoxExist=false;
		}
		if(m_Coin!=null)
		{
			m_Coin.Clear();
		}
		if(m_Bomb!=null)
		{
			m_Bomb.Clear();
		}
		if(m_Fireworks!=null)
		{
			m_Fireworks.Clear();
		}
		s_IsShow=false;
	}
	/// <summary>
	/// Type-specific destruction. Every branch except type 2 disables the collider and renderer,
	/// emits the burst and clears s_IsShow. The particle object is activated and its hide is
	/// scheduled before the type is checked, so a red box also starts this.
	/// </summary>
	public void Boom()
	{
		if(!s_IsShow)
			return;

		m_ParticleObject.SetActive(true);
		Invoke("ParticleHide",1.2f);
		m_PSR.material=GetParticleMaterial();
		if(m_BoxType==1)//NormalBox
		{
			m_Collider.enabled=false;
			m_Renderer.enabled=false;
			if(GameProcess.Ins.BulletIndex==7)
			{
				m_Particle.Emit(9);
			}
			else
			{
				m_Particle.Emit(20);
			}
			s_IsShow=false;
		}
		else if(m_BoxType==2)//RedBox
		{
			// A red box survives its first Boom. Its pose and mesh go back to the normal box and
			// its point is recorded in MapData. It becomes type 21 with its collider on and
			// s_IsShow still true, so the next Boom goes to the 21 branch. Its material stays as
			// Show set it until a re-show, when GetMaterial gives AlphaRed.
			m_Trans.localPosition=m_Trans.localPosition.SetY(0).SetZ(0);
			m_Trans.localScale=m_Trans.localScale.SetX(0.16f).SetY(0.16f).SetZ(0.16f);
			m_MeshFilter.mesh=MaterialCenter.Ins.NormalBoxMesh;
			MapData.Ins.SetPoint(m_Index, m_Line.Index);
			m_BoxType=21;
		}
		else if(m_BoxType==3)//MagicBox
		{
			m_Collider.enabled=false;
			m_Renderer.enabled=false;
			if(GameProcess.Ins.BulletIndex==7)
			{
				m_Particle.Emit(9);
			}
			else
			{
				m_Particle.Emit(20);
			}

			// Starts the camera distortion effect with 5f, clears the magic-box flag and, while
			// Archive.CubeTutorial is false, shows the tutorial jump prompt.
			CameraDistortion.Ins.StartNoSameEffect(5f);
			s_IsShow=false;
			MonsterRoutineManager.s_MagicBoxExist=false;
			if(!Archive.CubeTutorial)
				TutorialPanelButton.Ins.ShowJumpNew();
		}
		else if(m_BoxType==4)//BlackBox
		{
			m_Collider.enabled=false;
			m_Renderer.enabled=false;
			if(GameProcess.Ins.BulletIndex==7)
			{
				m_Particle.Emit(9);
			}
			else
			{
				m_Particle.Emit(20);
			}
			s_IsShow=false;
		}
		else if(m_BoxType==5)//BlackBox
		{
			m_Collider.enabled=false;
			m_Renderer.enabled=false;
			if(GameProcess.Ins.BulletIndex==7)
			{
				m_Particle.Emit(9);
			}
			else
			{
				m_Particle.Emit(20);
			}
			s_IsShow=false;
		}
		else if(m_BoxType==6)//FlyBox
		{
			m_Collider.enabled=false;
			m_Renderer.enabled=false;
			if(GameProcess.Ins.BulletIndex==7)
			{
				m_Particle.Emit(9);
			}
			else
			{
				m_Particle.Emit(20);
			}
			s_IsShow=false;
		}
		else if(m_BoxType==7)//CoinBox
		{
			m_Collider.enabled=false;
			m_Renderer.enabled=false;
			if(GameProcess.Ins.BulletIndex==7)
			{
				m_Particle.Emit(9);
			}
			else
			{
				m_Particle.Emit(20);
			}   
			s_IsShow=false;
			if(m_Coin!=null)
			{
				m_Coin.Hide();//(Coin)
			}
			CoinData.Ins.FUNC_GetCoin(1);
		}
		else if(m_BoxType==8)//BombBox
		{
			m_Collider.enabled=false;
			m_Renderer.enabled=false;
			if(GameProcess.Ins.BulletIndex==7)
			{
				m_Particle.Emit(9);
			}
			else
			{
				m_Particle.Emit(20);
			}
			s_IsShow=false;
			if(m_Bomb!=null)
			{
				m_Bomb.Hide();
			}
			// Calls Line.GetBoomLineCount(10), then shakes the camera with 0.005f and 0.3f.
			Line.GetBoomLineCount(10);
			CameraShakeBridge.Ins.Shake(0.005f, 0.3f);
		}
		else if(m_BoxType==9)//FireworksBox
		{
			m_Collider.enabled=false;
			m_Renderer.enabled=false;
			if(GameProcess.Ins.BulletIndex==7)
			{
				m_Particle.Emit(9);
			}
			else
			{
				m_Particle.Emit(20);
			}
			s_IsShow=false;
			if(m_Fireworks!=null)
			{
				m_Fireworks.Hide();
			}
			CameraShakeBridge.Ins.Shake(0.005f, 0.3f);
		}
		else if(m_BoxType==21)//LowRedBox
		{
			m_Collider.enabled=false;
			m_Renderer.enabled=false;
			if(GameProcess.Ins.BulletIndex==7)
			{
				m_Particle.Emit(9);
			}
			else
			{
				m_Particle.Emit(20);
			}
			s_IsShow=false;
		}
	}
	void ParticleHide()
	{
		m_ParticleObject.SetActive(false);
	}
	void RedBoxShake()
	{
		m_Renderer.material=MaterialCenter.Ins.Blue;
	}
	/// <summary>
	/// Hides the box without particles, rewards or changes to child objects.
	/// </summary>
	public void Hide()
	{
		if(!s_IsShow)
			return;
		
		m_Collider.enabled=false;
		m_Renderer.enabled=false;
		s_IsShow=false;
	}
	/// <summary>
	/// Resets to the base pose (local y and z 0, scale 0.16 on all axes) and the normal mesh first,
	/// so a reused box does not keep the previous type's shape. The switch then adjusts it: type 2
	/// ends at y -0.08 with y scale 0.25.
	/// </summary>
	public void Show(int type)
	{
		m_Collider.enabled=true;
		m_Renderer.enabled=true;
		m_BoxType=type;
		m_Trans.localPosition=m_Trans.localPosition.SetY(0).SetZ(0);
		m_Trans.localScale=m_Trans.localScale.SetX(0.16f).SetY(0.16f).SetZ(0.16f);
		m_Renderer.material=GetMaterial();
		m_MeshFilter.mesh=MaterialCenter.Ins.NormalBoxMesh;
		switch(m_BoxType)
		{
		case 1:
			
			break;
		case 2:
			m_MeshFilter.mesh=MaterialCenter.Ins.RedFullMesh;
			m_Trans.localPosition=m_Trans.localPosition.SetY(-0.08f);
			m_Trans.localScale=m_Trans.localScale.SetY(0.25f);
			break;
		case 3://Magic
			break;
		case 4://Black
			break;
		case 5://Black
			m_Trans.localScale=m_Trans.localScale.SetZ(0.2f);
			break;
		case 6://DarkBolzeBlue
			m_Trans.localPosition=m_Trans.localPosition.SetZ(0.1f);
			m_Trans.localScale=m_Trans.localScale.SetZ(0.36f);
			break;
		case 7://Coin
			// The coin, bomb and fireworks children are created once per box from LineSpwan
			// prefabs, parented to it and raised a little in world y. Later Shows only call Show
			// on the existing child.
			if(m_Coin==null)
			{
				GameObject CoinObj=Object.Instantiate(LineSpwan.Ins.m_CoinPrefab,m_Trans.position+Vector3.zero.SetY(0.03f),m_Trans.rotation);
				CoinObj.transform.parent=m_Trans;
				m_Coin=CoinObj.GetComponent<Coin>();
			}
			else
			{
				m_Coin.Show();//(Coin 显示)
			}
			break;  
		case 8://Bomb
			if(m_Bomb==null)
			{
				GameObject BombObj=Object.Instantiate(LineSpwan.Ins.m_BmobPrefab,m_Trans.position+Vector3.zero.SetY(0.04f),m_Trans.rotation);
				BombObj.transform.parent=m_Trans;
				m_Bomb=BombObj.GetComponent<Bomb>();
				// Pulses the new bomb towards 1.3 times its scale over 0.5 seconds, ping-ponging.
				iTween.ScaleTo(BombObj,iTween.Hash("scale",new Vector3(BombObj.transform.localScale.x*1.3f,BombObj.transform.localScale.y*1.3f,BombObj.transform.localScale.z*1.3f),"time",0.5f,"looptype",iTween.LoopType.pingPong,"easetype",iTween.EaseType.easeOutQuad));
			}
			else
			{
				m_Bomb.Show();
			}
			break;
		case 9://Fireworks
			if(m_Fireworks==null)
			{
				GameObject FireObj=Object.Instantiate(LineSpwan.Ins.m_FireworksPrefab,m_Trans.position+Vector3.zero.SetY(0.06f),m_Trans.rotation);
				FireObj.transform.parent=m_Trans;
				m_Fireworks=FireObj.GetComponent<Fireworks>();
				iTween.ScaleFrom(FireObj,iTween.Hash("scale",new Vector3(FireObj.transform.localScale.x*1.3f,FireObj.transform.localScale.y*1.3f,FireObj.transform.localScale.z*1.3f),"time",0.5f,"looptype",iTween.LoopType.pingPong,"easetype",iTween.EaseType.easeOutQuad));
			}
			else
			{
				m_Fireworks.Show();
			}
			break;
		case 21:
			
			break;
		}
		s_IsShow=true;

		
	}
	/// <summary>
	/// Returns the Matrix material set while BulletIndex is 7 and the plain set otherwise. A type
	/// outside the listed cases falls through to null.
	/// </summary>
	Material GetMaterial()
	{
        if(GameProcess.Ins.BulletIndex==7)
        {
			switch(m_BoxType)
				{
				case 1:
					return MaterialCenter.Ins.MatrixBlue;
				case 2:
					return MaterialCenter.Ins.MatrixRed;
				case 3:
					return MaterialCenter.Ins.MatrixGreen;
				case 4:
					return MaterialCenter.Ins.MatrixBlack;
				case 5:
					return MaterialCenter.Ins.MatrixBlack;
				case 6:
					return MaterialCenter.Ins.MatrixDepBlue;
				case 7:
					return MaterialCenter.Ins.MatrixBlue;
				case 8:
					return MaterialCenter.Ins.MatrixBlue;
				case 9:
					return MaterialCenter.Ins.MatrixBlue;
				case 21:
					return MaterialCenter.Ins.MatrixAlphaRed;
			}
        }
		else
        {
			switch(m_BoxType)
			{
			case 1:
				return MaterialCenter.Ins.Blue;
			case 2:
				return MaterialCenter.Ins.Red;
			case 3:
				return MaterialCenter.Ins.Green;
			case 4:
				return MaterialCenter.Ins.Black;
			case 5:
				return MaterialCenter.Ins.Black;
			case 6:
				return MaterialCenter.Ins.DepBlue;
			case 7:
				return MaterialCenter.Ins.Blue;
			case 8:
				return MaterialCenter.Ins.LightBlue;
			case 9:
				return MaterialCenter.Ins.LightBlue;
			case 21:
				return MaterialCenter.Ins.AlphaRed;
			}
        }
        return null;
    }
    Material GetParticleMaterial()
    {
		// The "Teach" scene gets ParticleBlue for every type before the style is checked.
		if(Application.loadedLevelName=="Teach")
		{
			return MaterialCenter.Ins.ParticleBlue;
		}
        if(GameProcess.Ins.BulletIndex==7)
        {
			switch(m_BoxType)
				{
				case 1:
					return MaterialCenter.Ins.MatrixParticleBlue;
				case 2:
					return MaterialCenter.Ins.MatrixParticleRed;
				case 3:
					return MaterialCenter.Ins.MatrixParticleGreen;
				case 4:
				case 5:
					return MaterialCenter.Ins.MatrixParticleBlack;
				case 6:
					return MaterialCenter.Ins.MatrixParticleDepBlue;
				case 7:
					return MaterialCenter.Ins.MatrixParticleBlue;
				case 8:
					return MaterialCenter.Ins.MatrixParticleBlue;
				case 9:
					return MaterialCenter.Ins.MatrixParticleBlue;
				case 21:
					return MaterialCenter.Ins.MatrixParticleRed;
				}
        }
        else
        {
			switch(m_BoxType)
			{
			case 1:
				return MaterialCenter.Ins.ParticleBlue;
			case 2:
				return MaterialCenter.Ins.ParticleRed;
			case 3:
				return MaterialCenter.Ins.ParticleGreen;
			case 4:
			case 5:
				return MaterialCenter.Ins.ParticleBlack;
			case 6:
				return MaterialCenter.Ins.ParticleDepBlue;
			case 7:
				return MaterialCenter.Ins.ParticleBlue;
			case 8:
				return MaterialCenter.Ins.ParticleBlue;
			case 9:
				return MaterialCenter.Ins.ParticleBlue;
			case 21:
				return MaterialCenter.Ins.ParticleRed;
			}
        }
        return null;
    }

}
