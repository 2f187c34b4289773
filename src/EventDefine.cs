/*
 * Declares event payload types. Those without fields signal by type alone, as EventFixOnMove does
 * through TypeEventSystem.
 */
using UnityEngine;


public class DefineEvent : MonoBehaviour
{
}

public class EventBase
{

}

public class EventWechatLogin
{
    public string code;
    public string channel_id;
}


public class EventTogVal
{
    public int Index;
}

public class EventTog
{
    public int Index;
}

/// <summary>
/// Inherits Index from EventTog and adds nothing.
/// </summary>
public class EventTogTribute : EventTog
{

}


public class EventUiListRefesh
{

}

public class EventFixOnMove
{

}


public class EventAddSpeed
{

}

public class EventEndQuestion
{

}

public class EventEndTakeOut
{

}

public class EventEndTuHao
{

}

public class EventEndKuaiDi
{

}

public class EventEndTanXian
{

}

public class EventCDLeaflet
{

}
