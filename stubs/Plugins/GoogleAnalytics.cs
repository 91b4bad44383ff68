// Stand-in for the Google Analytics plug-in component that UIManager adds: a plain component that
// sends nothing anywhere.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
}
