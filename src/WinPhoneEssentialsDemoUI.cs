/*
 * Declares an empty subclass of MonoBehaviourGUI that adds no behavior.
 */
using Prime31;


public class WinPhoneEssentialsDemoUI : MonoBehaviourGUI
{
}
