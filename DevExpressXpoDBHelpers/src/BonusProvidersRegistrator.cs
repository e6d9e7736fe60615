/*
 * Registers the SQLite connection provider once, on this class's first use.
 */
namespace DevExpress.Xpo.DB.Helpers {
    public class BonusProvidersRegistrator {
        static BonusProvidersRegistrator() {
            SQLiteConnectionProvider.Register();
        }
        /// <summary>
        /// Empty, but calling it triggers the static constructor.
        /// </summary>
        public static void Register() {
        }
    }
}
