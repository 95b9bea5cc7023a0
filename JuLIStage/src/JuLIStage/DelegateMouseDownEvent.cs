using System;

namespace JuLIStage
{
    //Delegate for mouse down event(scanimageview)
    public delegate void DelegateMouseDownEvent(string picview, bool bThread = true);
}
