using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace RALVIDOR.Cloud.ExtAPIDemo
{
    /// <summary>
    /// Define a class as being a control for API requests.
    /// API Accessors extend from the <see cref="ApiAccessorBase"/> class.
    /// </summary>
    public class ApiAccessor : Attribute
    {
        /// <summary>
        /// Carries no data; it only marks a class as an accessor.
        /// </summary>
        public ApiAccessor()
        {
        }
    }

    /// <summary>
    /// Define the version of the API this class is associated with.
    /// </summary>
    public class ApiVersion : Attribute
    {
        /// <summary>
        /// Gets or sets the version of the API IE "v2.0"
        /// </summary>
        public string Version;

        /// <summary>
        /// Default constructor.
        /// Gets or sets the version to "v2.0".
        /// </summary>
        public ApiVersion()
        {
            // Used when the attribute is applied without arguments.
            Version = "v2.0";
        }

        /// <summary>
        /// Constructor that can be used to override the default API versioning.
        /// Gets or sets the version to the value provided.
        /// </summary>
        /// <param name="version">The version of the API this class is associated with, IE "v2.0".</param>
        public ApiVersion(string version)
        {
            // Stored as given, with no format check.
            Version = version;
        }
    }

    /// <summary>
    /// Define the type of HTTP request this API endpoint uses.
    /// </summary>
    public class ApiRequestType : Attribute
    {
        /// <summary>
        /// Gets or sets the the type of request this API supports, IE "GET", "PUT" or "UPDATE".
        /// </summary>
        public string RequestType;

        /// <summary>
        /// Default constructor.
        /// Gets or sets the RequestType to a HTTP "GET" request.
        /// </summary>
        public ApiRequestType()
        {
            RequestType = "GET";
        }

        /// <summary>
        /// Constructor that can be used to override the default HTTP request type.
        /// Gets or sets the the type of request this API supports, IE "GET", "PUT" or "UPDATE".
        /// </summary>
        /// <param name="requestType">The type of request this API supports, IE "GET", "PUT" or "UPDATE".</param>
        public ApiRequestType(string requestType)
        {
            // Stored as given and not checked against HTTP method names; requests made through
            // ExecuteGetRequest are GET whatever this holds.
            RequestType = requestType;
        }
    }

    /// <summary>
    /// Base class for managing API requests, used by <see cref="ApiAccessor"/> custom type.
    /// 
    /// This class also acts as a singleton per request type for top-level accessor objects.
    /// IE, FRCEventsAPIAccessor would be considered a top-level api accessor, thus some sort of singleton or factory
    /// object is neccessary.
    /// </summary>
    public class ApiAccessorBase
    {
        /// <summary>
        /// One lock for every accessor type, guarding all reads and writes of m_Instances.
        /// </summary>
        private static object threadLock = new object();
        /// <summary>
        /// Keyed by the concrete accessor type, so each subclass gets exactly one shared instance.
        /// </summary>
        private static readonly Dictionary<Type, ApiAccessorBase> m_Instances = new Dictionary<Type, ApiAccessorBase>();

        /// <summary>
        /// Configuration settings for this request
        /// </summary>
        public ToolConfig Configuration { get; set; }

        /// <summary>
        /// HTTP Client used for REST actions
        /// </summary>
        public HttpClient Client { get; set; }

        /// <summary>
        /// Singleton object for garaunteeing singular access to objects
        /// during multithreading operations
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static ApiAccessorBase Singleton<T>() where T : ApiAccessorBase
        {
            // Lookup and creation run under the same lock, so two threads asking for the same type
            // at once still share one instance.
            lock (threadLock)
            {
                if (!m_Instances.TryGetValue(typeof(T), out ApiAccessorBase instance))
                {
                    // T needs a public parameterless constructor, which runs the default base
                    // constructor; the instance therefore starts with a fresh default ToolConfig.
                    m_Instances[typeof(T)] = instance = Activator.CreateInstance<T>();
                }
                return instance;
            }
        }

        /// <summary>
        /// Default constructor for API Accessors
        /// </summary>
        public ApiAccessorBase()
        {
            // Configuration must exist first because the client below reads its address and key.
            Configuration = new ToolConfig();
            Client = new HttpClient()
            {
                BaseAddress = new Uri(Configuration.BaseAddress),
                DefaultRequestHeaders = { Authorization = new AuthenticationHeaderValue("Basic", Configuration.AuthorizationKey) }
            };
        }

        /// <summary>
        /// Contructor with manual configuration object initializer
        /// </summary>
        /// <param name="config"></param>
        public ApiAccessorBase(ToolConfig config)
        {
            // This path leaves Client unset; ExecuteGetRequest rebuilds it from config before use.
            Configuration = config;
        }

        /// <summary>
        /// Update the HttpClient object with current configuration settings
        /// </summary>
        public void UpdateHttpClient()
        {
            // Rebuilt from scratch so changes to BaseAddress or AuthorizationKey made after
            // construction take effect. new Uri throws if BaseAddress is empty or not absolute.
            Client = new HttpClient()
            {
                BaseAddress = new Uri(Configuration.BaseAddress),
                DefaultRequestHeaders = { Authorization = new AuthenticationHeaderValue("Basic", Configuration.AuthorizationKey) }
            };
        }

        /// <summary>
        /// Executes a GET request to the external API and returns a type containing deserialized content.
        /// </summary>
        /// <typeparam name="T">The return type that the deserialized content will be assigned to.</typeparam>
        /// <param name="addressExtension">The extension (path + request parameters) to use when invoking the API endpoint.</param>
        /// <returns>A task containing an object of type T (the return type) that stores the JSON deserialized content.</returns>
        protected async Task<T> ExecuteGetRequest<T>(string addressExtension)
        {
            // Required because the client is disposed at the end of every request; without a
            // rebuild the next request would use a disposed client.
            UpdateHttpClient();

            // Disposes the current Client on exit, so between requests Client refers to a disposed
            // object.
            using (HttpClient client = Client)
            {
                // Using the System.Net.Http class, execute a HTTP GET request to the API endpoint and store the result asyncronously
                HttpResponseMessage result = await client.GetAsync(addressExtension);

                // Deserialize the response object to gain response content
                // If something went wrong, we'll see it in this string
                string responseContent = await result.Content.ReadAsStringAsync();

                // Manual exception handling for HTTP result codes
                try
                {
                    // The body was read before this check so an error response's text can still be
                    // printed below.
                    result.EnsureSuccessStatusCode();
                }
                catch (HttpRequestException ex)
                {
                    Console.Clear();
                    Console.WriteLine(responseContent);
                    Console.WriteLine(ex.Message);

                    // Only 401 gets the extra credentials hint; every other failure prints the
                    // body and message alone.
                    if (result.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                    {
                        Console.WriteLine("The credentials you have entered for this tool are not correct.");
                    }

                    // Rethrows the original exception with its stack; callers still receive
                    // HttpRequestException.
                    throw;
                }

                // Make an object instance of the return type
                T retVal = default(T);

                // Invoke a cross class reflection method that will deserialize object and assign to instance 'retVal'
                // Hope that retVal is set!
                try
                {
                    // JSON keys are matched to properties ignoring case, missing keys keep
                    // defaults, and a body of "null" gives default(T).
                    retVal = Newtonsoft.Json.JsonConvert.DeserializeObject<T>(responseContent);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    throw;
                }

                // Return the result of deserialization (T), assuming a match to response object type
                return retVal;
            }
        }
    }
}
