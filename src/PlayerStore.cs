using UnityEngine;
using UnityEngine.UI;

public class PlayerStore : MonoBehaviour
{
    public PlayerAnimator Player;
    private int AktualnyCiuch;
    // Use this for initialization
    void OnEnable()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    
}
