// Stand-in for the billing plug-in's namespace, which BillingManager names in a using; nothing in it is called.
namespace Plugin
{
	internal static class Billing { }
}
