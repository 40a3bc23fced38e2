// Stand-in for the Facebook SDK: src/Main.cs names the namespace and uses nothing in it.
namespace Facebook.Unity {}
