/*
 * Twelve failure areas, values 0 to 11, passed to ILuaSDKManager.OnFail.
 */
namespace Framework
{
    public enum SDKFailType
    {
        Init,
        Login,
        AutoLogin,
        SwitchAccount,
        Binding,
        Pay,
        Achievement,
        CustomerService,
        Evaluation,
        PersonalCenter,
        Push,
        Social,
    }
}
