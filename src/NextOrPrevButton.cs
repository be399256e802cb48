/*
 * Steps the level choice by nextorprev once when pressed, then keeps stepping every third frame
 * while the press is held longer than 0.3 s. OnPointerDown records the start time and fires the
 * first step, Update does the repeating, and release or exit stops it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class NextOrPrevButton : UIBehaviour, IPointerDownHandler, IPointerUpHandler, 
	IPointerExitHandler
{
	private bool isPointerDown;
	bool longPressTriggered;
	float timePressStarted;
    private float durationThreshold = 0.3f;
	public UnityEvent onLongPress = new UnityEvent();
    private int frequency = 3;
    private int counter;
    [SerializeField]
    private int nextorprev = 1;

    private void Update()
    {
        if (isPointerDown && !longPressTriggered && (Time.time - timePressStarted) > durationThreshold)
        {
            // Repeating is counted in frames, so at 60 fps a held button steps 20 times a second
            // once the delay has passed.
            if (counter % frequency == 0)
            {
                GameManager.instance.uiManager.levelChoosenBar.NextLevelButtonClicked(nextorprev);
            }
            counter++;
            // Wraps the counter before it grows large. Zero is a multiple of 3, so the frame after
            // the wrap still fires a step.
            if (counter > 100000)
            {
                counter = 0;
            }
        }
    }
    

	public void OnPointerDown(PointerEventData eventData)
	{
        timePressStarted = Time.time;
        GameManager.instance.uiManager.levelChoosenBar.NextLevelButtonClicked(nextorprev);
        isPointerDown = true;
        longPressTriggered = false;
	}

	public void OnPointerUp(PointerEventData eventData)
	{
        isPointerDown = false;
        counter = 0;
    }

	/// <summary>
	/// Stops the repeating but leaves counter as it is; only OnPointerUp resets it.
	/// </summary>
	public void OnPointerExit(PointerEventData eventData)//если оставили mb канцел.
	{
		isPointerDown = false;
	}
}
