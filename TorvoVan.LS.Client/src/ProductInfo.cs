/*
 * Exposes the running assembly's version as text, plus a fixed product code.
 */
using System;

namespace TorvoVan.LS.Client
{
    public class ProductInfo
    {
        public static string ApplicationVersion = typeof(ProductInfo).Assembly.GetName().Version.ToString();
        public static string ProductCode = "LS";
    }
}
