// Stand-in for the Unity engine's UnityEngine.EventSystems pointer types and the pointer input a host drives (not the engine; a plain version that lets the game's code run).
namespace UnityEngine.EventSystems
{
    /// <summary>Implemented by components that react to a click or tap on them.</summary>
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    /// <summary>Details of a pointer event; carries nothing here.</summary>
    public class PointerEventData
    {
    }

    /// <summary>The engine's pointer input, which a host drives.</summary>
    public static class PointerInput
    {
        /// <summary>A click on <paramref name="target"/>: each of its click handlers that is a live behaviour gets OnPointerClick. Returns how many did.</summary>
        public static int Click(GameObject target)
        {
            int reached = 0;
            foreach (Component component in target.Components)
            {
                if (component is IPointerClickHandler handler && component is Behaviour behaviour && behaviour.isActiveAndEnabled)
                {
                    handler.OnPointerClick(new PointerEventData());
                    reached++;
                }
            }
            return reached;
        }
    }
}
