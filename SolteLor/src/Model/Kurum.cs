/*
 * Group row read by Dapper from phonebook.Groups, where GroupId may be null.
 */
namespace SolteLor.Model;

public class Kurum
{
    public int? GroupId { get; set; }
    public string GroupName { get; set; } = "";
}
