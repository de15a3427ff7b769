/*
 * Game HUD reached through a static instance set in Awake. It shows the ball count as "x" plus at
 * least two digits (3 shows as x03) and replays GroupBallOpen when the count changes.
 * ActionTextEffect turns its Animator object off and on again before setting the message text and
 * color.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGame : MonoBehaviour
{
    public static UIGame instance;
    public Animator animFootball;

    public Animator animTextEffect;
    public Text txtFootball;
    public Text txtTextEffect;

    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        // set value
        txtFootball.text = "x" + FootBallControl.instance.NumBall.ToString("D2");
    }

    public void SetNumFootball()
    {
        txtFootball.text ="x" + FootBallControl.instance.NumBall.ToString("D2");
        animFootball.Play("GroupBallOpen", 0, 0f);
    }

    public void ActionTextEffect(string value,Color color)
    {
        animTextEffect.gameObject.SetActive(false);
        animTextEffect.gameObject.SetActive(true);

        txtTextEffect.text = value;
        txtTextEffect.color = color;
    }
}
