/*
 * Prints the list of site names, then each command-line argument with the site number it resolves
 * to.
 */
using System;

namespace ExistingWebSites
{
    class Example
    {
        static void Main(string[] args)
        {
            WebSites webSites = new WebSites();
            Console.WriteLine(webSites.ListSites());
            foreach (string name in args)
            {
                Console.WriteLine("{0}: {1}", name, webSites.FindWebSiteNumber(name));
            }
        }
    }
}
