using System.Globalization;
using System.Resources;

namespace VelneRa.My.Resources
{
	/// <summary>
	/// Strongly typed access to the texts in Resources.resx.
	/// </summary>
	internal static class Resources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("VelneRa.My.Resources.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		internal static CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static string msg002
		{
			get
			{
				return ResourceManager.GetString("msg002", resourceCulture);
			}
		}

		internal static string msg003
		{
			get
			{
				return ResourceManager.GetString("msg003", resourceCulture);
			}
		}

		internal static string msg004
		{
			get
			{
				return ResourceManager.GetString("msg004", resourceCulture);
			}
		}

		internal static string msg005
		{
			get
			{
				return ResourceManager.GetString("msg005", resourceCulture);
			}
		}

		internal static string msg006
		{
			get
			{
				return ResourceManager.GetString("msg006", resourceCulture);
			}
		}

		internal static string msg007
		{
			get
			{
				return ResourceManager.GetString("msg007", resourceCulture);
			}
		}

		internal static string msg008
		{
			get
			{
				return ResourceManager.GetString("msg008", resourceCulture);
			}
		}

		internal static string msg009
		{
			get
			{
				return ResourceManager.GetString("msg009", resourceCulture);
			}
		}
	}
}
