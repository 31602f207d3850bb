/*
 * On PC or in the editor, raycasts from the mouse each frame to find the card under the cursor.
 * Whenever the hovered card changes to a different card, it publishes a ZipaiHoverTopic carrying
 * the new and the previous card.
 */
using Components;
using static Components.App;
using Components.Card;
using Components.Topic.Game;
using UnityEngine;

public class ZiPaiCardHoverManager : MonoBehaviour
{
    private CardObject _lastHoverCard;
    
    
    private void Update()
    {
        if (FeatureConfig.IsPC || FeatureConfig.IsInEditor)
        {
            processHoverUpdate();
        }

    }

    private void processHoverUpdate()
    {
        RaycastHit hit;
        var cameraMain = Camera.main;
        CardObject card = null;
        // Casts 10 units along the mouse ray against the Cards layer only; with no camera or no
        // hit there is no card.
        if (cameraMain != null && Physics.Raycast(cameraMain.ScreenPointToRay(Input.mousePosition), out hit, 10f, LayerMask.GetMask("Cards")))
            card = findCardObject(hit);
        
        if (card == _lastHoverCard)
        {
            return;
        }

        // Moving off all cards clears the record without publishing.
        if (card== null && _lastHoverCard != null)
        {
            _lastHoverCard = null;
            return;
        }
        
        if (card!= null && card != _lastHoverCard)
        {
            Topics.Publish(new ZipaiHoverTopic(){card = card, lastHoverCard = _lastHoverCard});
            _lastHoverCard = card;
        }
        if (card != null && _lastHoverCard == null)
        {
            Topics.Publish(new ZipaiHoverTopic(){card = card, lastHoverCard = _lastHoverCard});
            _lastHoverCard = card;
        }
    }


    private CardObject findCardObject(RaycastHit hit)
    {
        // Searches upward from the hit collider, so a collider on a child object of the card still
        // finds the card.
        return hit.collider.gameObject.GetComponentInParent<CardObject>();
    }
}
