using Xunit;

namespace QUASATOR.Common.Tests
{
    /// <summary>
    /// The DES rules that the connection strings and the login rest on, with the ScretKey of
    /// App.config.
    /// </summary>
    public class DefaultFunctionTests
    {
        private const string Connection = "Data Source=127.0.0.1;Initial Catalog=QUASATOR;User ID=sa;Password=p@ss'word;";

        [Fact]
        public void A_connection_string_comes_back_from_its_encrypted_form()
        {
            // BaseBussiness keeps MainDBConn as ToDBConneactionDESEncrypt, Login keeps the
            // company's connection in the token as DESEncrypt with ScretKey, and every caller reads
            // both with ToDBConneactionDESDecrype.
            Assert.Equal(Connection, DefaultFunction.ToDBConneactionDESEncrypt(Connection).ToDBConneactionDESDecrype());
            Assert.Equal(Connection, DefaultFunction.DESEncrypt(Connection, SettingConfigHelper.GetSettingConfig("ScretKey")).ToDBConneactionDESDecrype());
        }

        [Fact]
        public void A_password_always_encrypts_to_the_same_text()
        {
            // Login finds the user by comparing DESEncrypt(password, ScretKey) with the stored text.
            string key = SettingConfigHelper.GetSettingConfig("ScretKey");

            Assert.Equal(DefaultFunction.DESEncrypt("secret1", key), DefaultFunction.DESEncrypt("secret1", key));
            Assert.NotEqual(DefaultFunction.DESEncrypt("secret1", key), DefaultFunction.DESEncrypt("secret2", key));
        }
    }
}
