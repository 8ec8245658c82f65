/*
 * Shows a short floating tip label and restarts its scale, position and colour tweens on each
 * call. The three public overloads differ only in where the label is anchored: a scene position, a
 * UI-space position, or a fixed spot. Each overload sets the text and the anchor before restarting
 * the animation.
 */
using UnityEngine;


[UIAttribute(Layer = UILayer.TipAndWraning, CommandType = typeof(AlertViewCommand))]
public class AlertView : View
{
    private UILabel m_Label_Tips;
    private Transform m_Move;
    private TweenScale m_Scale;
    private TweenPosition m_Position;
    private TweenColor[] m_Colors;

    protected override void Start()
    {
        m_Label_Tips = this.GetChild<UILabel>("Label_Tips");
        m_Move = this.GetChild("Center/Move").transform;
        m_Scale = m_Label_Tips.gameObject.GetComponent<TweenScale>();
        m_Position = m_Label_Tips.gameObject.GetComponent<TweenPosition>();
        m_Colors = m_Label_Tips.gameObject.GetComponents<TweenColor>();
    }

    public void Tips(string value, Vector3 pos)
    {
        m_Label_Tips.text = value;
        // The scene point goes through the main camera into 0–1 viewport coordinates, then back
        // out through the UI camera, so the tip appears over that object on screen.
        Vector3 worldPos = GameMain.MainCamera.WorldToViewportPoint(pos);
        Vector3 nguiWorldPos = UIManager.UICamera.ViewportToWorldPoint(worldPos);
        // Depth is set to zero so the anchor sits on the UI plane.
        nguiWorldPos.z = 0.0f;
        m_Move.position = nguiWorldPos;

        this.RePlayAni();
    }

    public void Tips(string value)
    {
        m_Label_Tips.text = value;
        m_Move.localPosition = new Vector3(0f, 245f, 0f);
        this.RePlayAni();
    }

	public void UITips(string value, Vector3 pos)
	{
		m_Label_Tips.text = value;
		pos.z = 0.0f;
		m_Move.position = pos;
		
		this.RePlayAni();
	}

    /// <summary>
    /// Every TweenColor on the label is restarted, because Start collects all of them with
    /// GetComponents.
    /// </summary>
    private void RePlayAni()
    {
        m_Scale.RePlay(); m_Position.RePlay();
        for (int i = 0; i < m_Colors.Length; i++)
        {
            m_Colors[i].RePlay();
        }
    }
}
