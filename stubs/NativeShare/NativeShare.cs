// Stand-in for the NativeShare plug-in component: keeps what it was given to share and logs it.
using UnityEngine;

public class NativeShare : MonoBehaviour
{
    public Texture2D LastImage;
    public string LastMessage;
    public int Shared;
    public void ShareScreenshotWithTexture2D(Texture2D image, string message)
    {
        LastImage = image; LastMessage = message; Shared++;
        Debug.Log("NativeShare: " + message);
    }
}
