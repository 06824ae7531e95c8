using System.Collections.Generic;

namespace RALVIDOR.Cloud.ExtAPIDemo
{
    /// <summary>
    /// Describes a request to an API endpoint and how its response is handled
    /// </summary>
    public sealed class ApiRequestConfig
    {
        /// <summary>
        /// Name of the endpoint to invoke
        /// </summary>
        public string EndpointName { get; set; }

        /// <summary>
        /// Parameters supplied with the request
        /// </summary>
        public List<ApiRequestParameter> RequestParameters { get; set; }

        /// <summary>
        /// Whether the response object should be written to a file
        /// </summary>
        public bool OutputResponseToFile { get; set; }
    }

    /// <summary>
    /// A single named parameter for an API request
    /// </summary>
    public sealed class ApiRequestParameter
    {
        /// <summary>
        /// Name of the parameter
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Value of the parameter
        /// </summary>
        public object Value { get; set; }
    }
}
