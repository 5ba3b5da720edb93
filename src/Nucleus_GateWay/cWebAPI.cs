/*
 * Serialises a request object to JSON, posts it to a route under the gateway address and
 * deserialises the reply into the response type, blocking until the reply arrives.
 */
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using Shared;

namespace Nucleus_GateWay
{
    /// <summary>Posts to the application's web API (Tools.sGateway, from CHECKLIST_GATEWAY) as JSON.</summary>
    public class cWebAPI
    {
        private Tools oTools;

        public cWebAPI(ref Tools roTools)
        {
            oTools = roTools;
        }

        public TResponse Post<TRequest, TResponse>(string sRoute, TRequest oRequest)
        {
            using (HttpClient oClient = new HttpClient())
            {
                StringContent oContent = new StringContent(JsonConvert.SerializeObject(oRequest), Encoding.UTF8, "application/json");
                // Tools always ends sGateway with "/", so the route is appended with no separator.
                HttpResponseMessage oResponse = oClient.PostAsync(oTools.sGateway + sRoute, oContent).GetAwaiter().GetResult();
                // A non-success HTTP status throws here, before any deserialising.
                oResponse.EnsureSuccessStatusCode();
                return JsonConvert.DeserializeObject<TResponse>(oResponse.Content.ReadAsStringAsync().GetAwaiter().GetResult());
            }
        }
    }
}
