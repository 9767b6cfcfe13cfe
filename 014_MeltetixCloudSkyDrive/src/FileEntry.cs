/*
 * Builds one listing item from its JSON object. Id, name and type are required, and a missing one
 * makes the constructor throw. Description and upload location fall back to empty strings, and the
 * two timestamps fall back to null, whenever reading them throws. Values go through write-only
 * properties into private fields.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Meltetix.Cloud.SkyDrive
{
    public class FileEntry
    {
        private string _id;
        private string _name;
        private string _description;
        private string _type;
        private string _uploadLocation;
        private DateTime? _createdTime;
        private DateTime? _updatedTime;

        public string Id { set { _id = value; } }
        public string Name { set { _name = value; } }
        public string Description { set { _description = value; } }
        public string UploadLocation { set { _uploadLocation = value; } }
        public string Type { set { _type = value; } }
        public DateTime? CreatedTime { set { _createdTime = value; } }
        public DateTime? UpdatedTime { set { _updatedTime = value; } }

        public FileEntry() { }
        public FileEntry(JObject obj)
        {
            // A missing key gives a null token, so calling ToObject throws and the entry is not
            // built.
            Id = obj["id"].ToObject<string>();
            Name = obj["name"].ToObject<string>();

            try
            {
                // An absent key throws here and lands in the catch. A JSON null value instead sets
                // Description to null without throwing.
                Description = obj["description"].ToObject<string>();
            }
            catch (Exception ex)
            {
                // description is not mandatory or requested from the user
                Description = "";
            }

            try
            {
                UploadLocation = obj["upload_location"].ToObject<string>();
            }
            catch (Exception ex)
            {
                // upload location is not mandatory or requested from the user
                UploadLocation = "";
            }

            Type = obj["type"].ToObject<string>();

            try
            {
                // A missing key, a JSON null or an unparsable value each throw when converted to
                // DateTime, and each leaves CreatedTime null.
                CreatedTime = obj["created_time"].ToObject<DateTime>();
            }
            catch (Exception ex)
            {
                // created time is not mandatory or requested from the user
                CreatedTime = null;
            }

            try
            {
                UpdatedTime = obj["updated_time"].ToObject<DateTime>();
            }
            catch (Exception ex)
            {
                // updated time is not mandatory or requested from the user
                UpdatedTime = null;
            }
        }
    }
}
