using LuaInterface;

/// <summary>
/// Registers every wrap with Lua. The engine calls Bind once, when the Lua side starts.
/// </summary>
public static class LuaBinder
{
	public static void Bind(LuaState L)
	{
		PolyADForLuaWrap.Register(L);
		PlayerMoveControllerWrap.Register(L);
		Umeng_DplusAgentWrap.Register(L);
		Umeng_GAWrap.Register(L);
		Umeng_GA_PaySourceWrap.Register(L);
		Umeng_GA_BonusSourceWrap.Register(L);
		UnityEngine_AnimationBlendModeWrap.Register(L);
	}
}
