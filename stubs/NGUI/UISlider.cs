// Stand-in for NGUI's UISlider (NGUI, not in the repository): a progress bar the player can drag;
// here it behaves as UIProgressBar.
public class UISlider : UIProgressBar
{
}
