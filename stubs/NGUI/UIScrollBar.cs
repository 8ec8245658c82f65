// Stand-in for NGUI's UIScrollBar (NGUI, not in the repository): a slider that shows a scroll position.
public class UIScrollBar : UISlider
{
}
