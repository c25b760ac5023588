using UnityEngine;

/// <summary>
/// 摄像机扭曲
/// </summary>
public class CameraDistortion : MonoBehaviour
{
	/// <summary>
	/// 实例
	/// </summary>
	public static CameraDistortion Ins = null;

	void Awake()
	{
		Ins = this;
	}

	/// <summary>
	/// 开始效果
	/// </summary>
	public virtual void StartEffect(int index, float timeLength)
	{
		// Every call is forwarded to CameraEffectMagicMirror.Ins, which must exist in the scene
		// before any of these methods run.
		CameraEffectMagicMirror.Ins.StartEffect(index, timeLength);
	}

	/// <summary>
	/// 开始产生一个不是紧邻的效果
	/// </summary>
	public void StartNoSameEffect(float timeLength)
	{
		CameraEffectMagicMirror.Ins.StartNoSameEffect(timeLength);
	}

	/// <summary>
	/// 结束效果
	/// </summary>
	public virtual void EndEffect()
	{
		CameraEffectMagicMirror.Ins.EndEffect();
	}

	/// <summary>
	/// 马上结束效果
	/// </summary>
	public void EndEffectRightNow()
	{
		CameraEffectMagicMirror.Ins.EndEffectRightNow();
	}
}
