/*
 * Moves one pooled projectile and detects which box it hits. Init arms it at the gun with a
 * forward velocity, and each Update sweeps a ray from the gun position to the current position
 * against the "Box" layer; the first box found gets BeHit and the bullet runs Death. Death disarms
 * it, stops its effects, updates the static per-index counter and raises OnDeath. The class also
 * holds an optional sideways arc amount for the trails and builds shared strip meshes for the
 * hammer and shield trails.
 */
using UnityEngine;
using NortaLix;

public class Bullet : MonoBehaviour {

	[SerializeField]
	bool ArcCalculation=false;
	float m_ArcMaxLength=0f;
	float m_ArcRatio=0f;
	[SerializeField]
	AudioSource m_Sound;

	[SerializeField]
	SpriteRenderer m_SpriteRender;

	Transform _m_Trans;
	Transform m_Trans {
		get {
			return _m_Trans ?? (_m_Trans=transform);
		}
	}
	BoxCollider _m_BoxCollider;
	BoxCollider m_BoxCollider
	{
		get {
			return _m_BoxCollider ?? (_m_BoxCollider=GetComponent<BoxCollider>());
		}
	}
	Rigidbody _m_Rigidbody;
	Rigidbody m_Rigidbody
	{
		get
		{
			return _m_Rigidbody ?? (_m_Rigidbody=GetComponent<Rigidbody>());
		}
	}
	MeshRenderer _m_MeshRenderer;
	MeshRenderer m_MeshRenderer{
		get {
			return _m_MeshRenderer ?? (_m_MeshRenderer=GetComponent<MeshRenderer>());
		}
	}
	int m_Index;
	[SerializeField]
	ParticleSystem m_Trail;
	[SerializeField]
	MeshRenderer m_MeshRenderHandle;
	[SerializeField]
	HammerTrail m_HammerTrail;
	[SerializeField]
	SheildTrail m_SheildTrail;
	[SerializeField]
	BulletEffect m_BulletEffect;

	public VoidDelegate OnDeath;
	/// <summary>
	/// Starts true so Update does nothing until Init arms the bullet, and Death is not repeated.
	/// </summary>
	bool s_IsDeath=true;
	Vector3 m_RayStartPos=Vector3.zero;
	Ray m_Ray=new Ray(Vector3.zero,Vector3.one);
	/// <summary>
	/// Live bullets per index: Init adds one and Death removes one, so index must be 0 to 3.
	/// </summary>
	public static int[] BulletCount=new int[4];
	public static void ResetBulletCount()
	{
		BulletCount=new int[4];
	}
	/// <summary>
	/// Update this instance.
	/// </summary>
	public void Update ()
	{
		if(s_IsDeath)
			return;

		// Casts from the gun position up to the current position, which finds a box the bullet
		// passed between frames, not only one it is overlapping now.
		m_Ray.origin=m_RayStartPos;
		m_Ray.direction=m_Trans.position-m_RayStartPos;
		RaycastHit hit;
		Physics.Raycast(m_Ray,out hit,(m_Trans.position-m_RayStartPos).magnitude,LayerMask.GetMask("Box"));
		if(hit.transform!=null)
		{
			m_Trans.position=hit.point;
			hit.transform.GetComponent<Box>().BeHit();
			Death();
		}
		if(m_HammerTrail!=null)
		{
			m_HammerTrail.transform.position=m_RayStartPos;
			m_HammerTrail.SET_TopPos(m_Trans.position.z);
		}
		if(m_SheildTrail!=null)
		{
			m_SheildTrail.transform.position=m_RayStartPos;
			m_SheildTrail.SET_TopPos(m_Trans.position.z);
		}

		// Measures how far the bullet has gone towards the first box within 5 units ahead of the
		// gun and turns that fraction into an arc weight. For fractions up to 0.2 the weight is 0;
		// 0.6 gives sin(0.5^0.3·π) ≈ 0.56, and 1.0 gives sin(π) = 0 again at the box.
		if(ArcCalculation)
		{
			m_Ray.origin=m_RayStartPos;
			m_Ray.direction=Vector3.forward;

			Physics.Raycast(m_Ray,out hit,5f,LayerMask.GetMask("Box"));
			if(hit.transform!=null)
			{
				m_ArcRatio =(m_Trans.position.z-m_RayStartPos.z)/(hit.point.z-m_RayStartPos.z);
				m_ArcRatio=Mathf.Sin(Mathf.Pow((m_ArcRatio<0.2f? 0f:(m_ArcRatio-0.2f)*1.25f),0.3f)*Mathf.PI);
			}

		}


	}
	/// <summary>
	/// Sideways offset of the trail: the arc weight times the random m_ArcMaxLength from Init.
	/// </summary>
	public float ArcLength {
		get
		{
			return m_ArcRatio*m_ArcMaxLength;
		}
	}
	/// <summary>
	/// Runs Death on every Bullet in the scene; bullets that are already dead return at once.
	/// </summary>
	public static void ClearBullets()
	{
		Bullet[] bullets=GameObject.FindObjectsOfType<Bullet>();
		foreach(Bullet bullet in bullets)
		{
			bullet.Death();
		}
	}
	public void Death()
	{
		if(s_IsDeath)
			return;
		s_IsDeath=true;
		if(m_SpriteRender!=null)
		{
			m_SpriteRender.enabled=false;
		}

		if(m_MeshRenderHandle!=null)
		{
			m_MeshRenderHandle.enabled=false;
		}
		m_Rigidbody.isKinematic=true;
		m_Rigidbody.velocity=Vector3.zero;
		if(m_BulletEffect!=null)
		{
			m_BulletEffect.PlayEndEffect();
		}
		if(m_Trail!=null)
		{
			m_Trail.Stop();
		}
		// Runs once per Init because of the s_IsDeath guard above, so the count stays balanced.
		BulletCount[m_Index]--;
		if(m_HammerTrail!=null)
		{
			m_HammerTrail.SHIFT_EndState();
		}
		if(m_SheildTrail!=null)
		{
			m_SheildTrail.SHIFT_EndState();
		}
		if(OnDeath!=null)
			OnDeath();
	}
	/// <summary>
	/// Arms the bullet at gunPos with velocity along z. The gun position is stored as the start of
	/// the ray sweep, and a random arc length from -0.1 to 0.1 is picked, with either sign equally
	/// likely.
	/// </summary>
	public void Init(float speed,int index,Vector3 gunPos)
	{
		s_IsDeath=false;
		if(m_SpriteRender!=null)
		{
			m_SpriteRender.enabled=true;
		}

		if(m_MeshRenderHandle!=null)
		{
			m_MeshRenderHandle.enabled=true;
		}
		m_Rigidbody.isKinematic=false;
		m_Trans.position=gunPos;
		if(m_Trail!=null)
		{
			m_Trail.Play();
		}
		if(Archive.Voice)
		{
			m_Sound.Play();
		}
		m_Rigidbody.velocity=Vector3.zero.SetZ(speed);
		m_Index=index;
		BulletCount[m_Index]++;
		m_RayStartPos=gunPos;
		m_ArcMaxLength=0.1f*Random.Range(0f,1f)*(OtherTool.RandomSuccess(0.5f)?1:-1);
	}
	#region Meshes
	const float HAMMER_MESH_SCALE=1f;
	const float HAMMER_SPRITE_HEIGHT=0.91221f;
	const float HAMMER_SPRITE_WIDTH=0.52f;
	const float SCREEN_HEIGHT=1.65f;
	const float SHEILD_MESH_SCALE=0.4f;
	const float SHEILD_SPRITE_HEIGHT=0.600444f;
	const float SHEILD_SPRITE_WIDTH=0.32f;
	static Mesh _HammerMesh=null;
	/// <summary>
	/// Builds the mesh once and shares it. It is a flat strip in the XZ plane: 6 rows of two
	/// vertices spaced 0.91221 apart along z and 0.52 wide. The v coordinate equals the row number,
	/// so each segment spans one texture height.
	/// </summary>
	public static Mesh HammerMesh{
		get {
			if(_HammerMesh==null)
			{
				_HammerMesh=new Mesh();

				int gridCount=6;
				Vector3[] verticies=new Vector3[gridCount*2];
				Vector2[] uvs=new Vector2[gridCount*2];

				for(int i=0;i<gridCount;i++)
				{
					verticies[i*2]=new Vector3(-HAMMER_SPRITE_WIDTH/2,0,i*HAMMER_SPRITE_HEIGHT*HAMMER_MESH_SCALE);
					verticies[i*2+1]=new Vector3(+HAMMER_SPRITE_WIDTH/2,0,i*HAMMER_SPRITE_HEIGHT*HAMMER_MESH_SCALE);

					uvs[i*2]=new Vector2(0f,i);
					uvs[i*2+1]=new Vector2(1f,i);
				}

				int triangleCount=(gridCount*2-2);
				int[] tris=new int[triangleCount*3];
				// Each of the 5 segments adds two triangles (6 indices), filling 10 triangles and
				// 30 indices.
				for (int i = 0; i < triangleCount/2; i++)
				{
					tris[i*6]=i*2;
					tris[i*6+1]=i*2+2;
					tris[i*6+2]=i*2+1;
					tris[i*6+3]=i*2+1;
					tris[i*6+4]=i*2+2;
					tris[i*6+5]=i*2+3;
				}
				_HammerMesh.vertices=verticies;
				_HammerMesh.uv=uvs;
				_HammerMesh.triangles=tris;
			}
			return _HammerMesh;
		}
	}
	static Mesh _SheildMesh=null;
	/// <summary>
	/// Same strip layout with 11 rows, scaled by 0.4: 0.128 wide, rows 0.2401776 apart, 20
	/// triangles.
	/// </summary>
	public static Mesh SheildMesh
	{
		get {
			if(_SheildMesh==null)
			{
				_SheildMesh=new Mesh();

				int gridCount=11;
				Vector3[] verticies=new Vector3[gridCount*2];
				Vector2[] uvs=new Vector2[gridCount*2];

				for(int i=0;i<gridCount;i++)
				{
					verticies[i*2]=new Vector3(-SHEILD_SPRITE_WIDTH/2*SHEILD_MESH_SCALE,0,i*SHEILD_SPRITE_HEIGHT*SHEILD_MESH_SCALE);
					verticies[i*2+1]=new Vector3(+SHEILD_SPRITE_WIDTH/2*SHEILD_MESH_SCALE,0,i*SHEILD_SPRITE_HEIGHT*SHEILD_MESH_SCALE);

					uvs[i*2]=new Vector2(0f,i);
					uvs[i*2+1]=new Vector2(1f,i);
				}

				int triangleCount=(gridCount*2-2);
				int[] tris=new int[triangleCount*3];
				for (int i = 0; i < triangleCount/2; i++)
				{
					tris[i*6]=i*2;
					tris[i*6+1]=i*2+2;
					tris[i*6+2]=i*2+1;
					tris[i*6+3]=i*2+1;
					tris[i*6+4]=i*2+2;
					tris[i*6+5]=i*2+3;
				}
				_SheildMesh.vertices=verticies;
				_SheildMesh.uv=uvs;
				_SheildMesh.triangles=tris;
			}
			return _SheildMesh;
		}
	}
	#endregion 
}
