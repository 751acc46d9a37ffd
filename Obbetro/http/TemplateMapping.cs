/*
 * Links a user id to a template by name and type, with a newUser string.
 */
namespace Obbetro.http
{
    public struct TemplateMapping
    {
        public string newUser;
        public string templateName;
        public string templateType;
        public string userId;
    }
}
