/*
 * Any type with a settable fillAmount can serve as a progress bar.
 */
namespace UnityEngine.UI
{
    public interface IUIProgressBar
    {
        float fillAmount { get; set; }
    }
}
