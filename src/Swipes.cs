using UnityEngine;

// The swipe flags. The input sets them: a lean sets a begin flag, a finished swipe the other.
// cardDisplay.Update clears them once it has handled them.

public class LeftSwipe : MonoBehaviour
{
    public bool left;
}

public class rightSwipe : MonoBehaviour
{
    public bool right;
}

public class beginSwipeLeft : MonoBehaviour
{
    public bool left;
}

public class beginSwipeRight : MonoBehaviour
{
    public bool right;
}
