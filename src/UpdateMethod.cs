/// <summary>A tween's callback; it gets the tween's "onupdatetarget".</summary>
public delegate void UpdateMethod(object target);
