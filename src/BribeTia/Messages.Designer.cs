//------------------------------------------------------------------------------
// Strongly typed access to the texts of Messages.resx.
//------------------------------------------------------------------------------

namespace BribeTia
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Messages
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("BribeTia.Messages", typeof(Messages).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string applicationisstillruning
        {
            get { return ResourceManager.GetString("applicationisstillruning"); }
        }

        internal static string error_only_one_folder
        {
            get { return ResourceManager.GetString("error_only_one_folder"); }
        }

        internal static string error_wipe_forcequit
        {
            get { return ResourceManager.GetString("error_wipe_forcequit"); }
        }
    }
}
