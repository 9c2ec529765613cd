/*
 * Toggles all game audio: each f_soundCheck call flips sound, setting AudioListener.volume to 1 or
 * 0 and the matching sprite. It starts true, so the first call mutes.
 */
using UnityEngine;

public class C_SoundCheck : MonoBehaviour 
{
    public SpriteRenderer ms_SpriteRenderer;
    public Sprite ms_On;
    public Sprite ms_Off;
    private bool sound = true;

    void Start ()
    {
    
    }

    public void f_soundCheck()
    {
        sound = sound? false : true;
        if (sound)
        {
            AudioListener.volume = 1.0f;
            ms_SpriteRenderer.sprite = ms_On;
        }
        if (!sound)
        {
            ms_SpriteRenderer.sprite = ms_Off;
            AudioListener.volume = 0.0f;
        }
    }
}
