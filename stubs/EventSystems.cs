// Stand-in for the Unity engine's UnityEngine.EventSystems pointer types (not the engine; a plain version that lets the game's code run).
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
}
