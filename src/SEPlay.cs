/*
 * Plays clip Se[SEID] on the next AudioSource in SEPlayer and cycles back to the first, so
 * consecutive sounds go to different sources when there are several.
 */
using UnityEngine;

public class SEPlay : MonoBehaviour {
    [SerializeField]
    private AudioClip[] Se;
    [SerializeField]
    private AudioSource[] SEPlayer;
    int SESet = 0;

    public void SePlay(int SEID)
    {
        SEPlayer[SESet].clip = Se[SEID];
        SEPlayer[SESet].Play();
        SESet++;
        if(SESet>=SEPlayer.Length)
        {
            SESet = 0;
        }
    }
}
