namespace DevExpress.ExpressApp.Utils{
    class Consts{
		/// <summary>
		/// Holds a four-part version string as a compile-time constant.
		/// </summary>
		public const string FileVersion = "11.2.14.0";
    }
}
