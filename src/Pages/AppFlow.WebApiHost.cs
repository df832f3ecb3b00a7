namespace Pages
{
    public partial class AppFlow
    {
        /// <summary>
        /// The origin of the web API, which web-page actions resolve against in every build.
        /// </summary>
        public string WebApiHost => Context.App.ApiUrl;
    }
}
