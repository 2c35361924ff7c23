// Stand-in for Internet Explorer (iexplore.exe), which the help menu and the advert strip start with a web page:
// no browser and no outside network here, the page address is only written out.
class IExplore
{
	static void Main(string[] args)
	{
		System.Console.WriteLine(string.Join(" ", args));
	}
}
