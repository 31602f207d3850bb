/*
 * A card sprite whose number is drawn by an ICardMeshHelper on the same object, through a
 * RenderBridge that carries only the card number.
 */
using UnityEngine;
using Components.Card;

public class ScripCardSprite : CardSpriteBase
{
    private ICardMeshHelper _meshHelper;

    void Awake()
    {
        if (_meshHelper == null)
            _meshHelper = GetComponent<ICardMeshHelper>();

        // At play start, a card still at number 0 is drawn once.
        if (Application.isPlaying && m_CardNo == 0)
            _meshHelper.Render(ToRenderCard());
    }

    protected override void ResetCardNo()
    {
        var logicCode = (ScripCardType.TScripCardNo)m_CardNo;

        // Only numbers 0 to 20 are redrawn; others go straight to the base reset.
        if ((int)logicCode >= 0 &&
            (int)logicCode <= 20)
        {
            _meshHelper.Render(ToRenderCard());
        }

        base.ResetCardNo();
    }

    public override int Point
    {
        get
        {
            // Numbers 11 to 20 share points with 1 to 10: 17 gives 7.
            if (Value > 10)
                return Value - 10;
            else
                return Value;
        }
    }

    private Components.Card.IRenderCard ToRenderCard()
    {
        return new RenderBridge
        {
            Value = m_CardNo
        };
    }

    class RenderBridge : Components.Card.IRenderCard
    {
        public int Value { get; set; }

        public object CardContext { get; set; }

        public CardColor ColorMode { get; set; }
    }
}
