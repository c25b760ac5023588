/*
 * Shows the sprite for the bullet in Archive.Bullet, checking each frame and swapping only on
 * change. The value 9999 shows m_RandomImage, and any other value indexes m_ImageArray.
 */
using UnityEngine;

public class BulletSelectButtonImage : NortaLix.MyBehavier
{
    [SerializeField]
    private Sprite[] m_ImageArray;
    [SerializeField]
    private Sprite m_RandomImage;

    /// <summary>
    /// -1 forces an update on the first frame.
    /// </summary>
    private int s_CurntBulletImage = -1;
    private void Update()
    {
        if (Archive.Bullet != s_CurntBulletImage)
        {
            if (Archive.Bullet == 9999)
            {
                m_Image.sprite = m_RandomImage;
            }
            else
            {
                m_Image.sprite = m_ImageArray[Archive.Bullet];
            }
            s_CurntBulletImage = Archive.Bullet;
        }
    }
}
