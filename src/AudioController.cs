/*
 * Plays music, ambient sound and UI sounds through five AudioSource components on this object,
 * taken in component order: effects, two background layers, blips and menu. Update keeps the
 * background layers and blips going: whenever an enabled source has stopped, it picks a random
 * clip from that layer's array. The public methods each load a single clip onto the effects or
 * menu source and play it.
 */
using UnityEngine;

public class AudioController : MonoBehaviour
{
    AudioSource SFX;
    AudioSource BG1;
    AudioSource BG2;
    AudioSource Blip;
    public AudioSource Menu;

    AudioSource[] audios;

    public AudioClip[] BG;
    public AudioClip[] Elevators;
    public AudioClip[] Blips;
    public AudioClip[] MenuButtons;

    public AudioClip Jump, GoodJump, BadJump;

    public AudioClip Elevartorfall;

    public AudioClip GirlScream;

    public AudioClip Burn;

    public AudioClip Gift;



    void Start ()
    {
        // At least five AudioSource components are needed, and their order on the object decides
        // which one becomes SFX, BG1, BG2, Blip and Menu.
        audios = GetComponents<AudioSource>();
        SFX = audios[0];
        BG1 = audios[1];
        BG2 = audios[2];
        Blip = audios[3];
        Menu = audios[4];
    }

    public void ActivateAllSounds()
    {
        SFX.enabled = true;
        BG1.enabled = true;
        BG2.enabled = true;
        Blip.enabled = true;
        Menu.enabled = true;
    }
	
	void Update ()
    {
	    
        if (!BG1.isPlaying && BG1.enabled)
        {
            BG1.clip = BG[Random.Range(0, BG.Length)];
            BG1.Play();
        }


        if (!BG2.isPlaying && BG2.enabled)
        {
            BG2.clip = Elevators[Random.Range(0, Elevators.Length)];
            BG2.Play();
        }

        if (!Blip.isPlaying && Blip.enabled)
        {
            Blip.clip = Blips[Random.Range(0, Blips.Length)];
            // Each blip waits a random 1 to 4 seconds before its clip plays.
            Blip.PlayDelayed(Random.Range(1f, 4f));
        }
    }

    public void PlayJump()
    {
        SFX.clip = Jump;
        SFX.Play();
    }



    public void PlayGoodJump()
    {
        SFX.clip = GoodJump;
        SFX.Play();
    }

    public void PlayBadJump()
    {
        // While BadJump is already the loaded clip, repeated calls don't restart it, until another
        // effect replaces the clip.
        if (SFX.clip != BadJump)
        {
            SFX.clip = BadJump;
            SFX.Play();
        }
    }

    public void Menu_Button()
    {
        // The menu sounds depend on the index order of MenuButtons: 0 button, 1 jump, 2 buy, 3 no
        // funds, 4 select, 5 open. The array therefore needs at least six entries.
        Menu.clip = MenuButtons[0];
        Menu.Play();
    }
    public void Menu_Jump()
    {
        Menu.clip = MenuButtons[1];
        Menu.Play();
    }
    public void Menu_Buy()
    {
        Menu.clip = MenuButtons[2];
        Menu.Play();
    }
    public void Menu_PayNoFounds()
    {
        Menu.clip = MenuButtons[3];
        Menu.Play();
    }
    public void Menu_Select()
    {
        Menu.clip = MenuButtons[4];
        Menu.Play();
    }
    public void Menu_Open()
    {
        Menu.clip = MenuButtons[5];
        Menu.Play();
    }

    public void PlayElevatorFall()
    {
        SFX.clip = Elevartorfall;
        SFX.Play();
    }

    public void PlayGirlScream()
    {
        SFX.clip = GirlScream;
        SFX.PlayDelayed(0.1f);
    }

    public void PlayBurning()
    {
        SFX.clip = Burn;
        SFX.Play();
    }

    public void PlayGift()
    {
        SFX.clip = Gift;
        SFX.Play();
    }
}
