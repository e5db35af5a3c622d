/*
 * Fires an inspector-assignable UnityEvent when a pointer goes down, so handlers run on press
 * rather than release.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PressHandler : MonoBehaviour, IPointerDownHandler {



    public ButtonPressEvent OnPress = new ButtonPressEvent();


    public void OnPointerDown(PointerEventData eventData)
    {
        OnPress.Invoke();
    }


    [System.Serializable]
    public class ButtonPressEvent : UnityEngine.Events.UnityEvent
    {

    }


}
