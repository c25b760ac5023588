using UnityEngine;

/// <summary>
/// The post effect on the main camera: while enabled, the camera's image is rendered through the
/// material it keeps.
/// </summary>
public class RenderTextureX : MonoBehaviour
{
    [SerializeField]
    private Material m_Mat;

    public void SetMat(Material mat)
    {
        m_Mat = mat;
    }
}
