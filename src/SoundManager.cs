using UnityEngine;

public enum SFXType
{
    OtherCommonButton,
}

/// <summary>
/// Plays sound effects; each effect's clip lies in Resources/Sound under the effect's name.
/// </summary>
public class SoundManager : LMMonoSingleton<SoundManager>
{
    private AudioSource mSfxSource;

    public void PlaySfx(SFXType type)
    {
        if (this.mSfxSource == null)
        {
            this.mSfxSource = base.gameObject.AddComponent<AudioSource>();
        }
        this.mSfxSource.clip = Resources.Load<AudioClip>("Sound/" + type);
        this.mSfxSource.Play();
    }
}
