/*
 * Click handlers that change Constants.CURRENT_STAGE by one, up for next and down for previous;
 * each caches its UISprite in Awake.
 */
using UnityEngine;
using Elnovex;

public class NextStageButton : MonoBehaviour{
    private UISprite _sprite;

    void Awake() {
        _sprite = GetComponent<UISprite>();
    }

    void OnClick()
    {
        Constants.CURRENT_STAGE++;
    }

}

public class PrevStageButton : MonoBehaviour
{
    private UISprite _sprite;

    void Awake()
    {
        _sprite = GetComponent<UISprite>();
    }

    void OnClick()
    {
        // Only changes the counter, as NextStageButton does.
        Constants.CURRENT_STAGE--;
    }

}
