// Stand-in for the Yeepay payment SDK (namespace com.yeepay), a billing service that is not rebuilt.
// Config.cs imports the namespace and calls nothing in it, so the namespace stays empty.
namespace com.yeepay
{
}
