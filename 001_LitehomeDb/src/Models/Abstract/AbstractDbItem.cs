/*
 * Base entity giving each derived model a database-generated string Id.
 */
using System.ComponentModel.DataAnnotations.Schema;


namespace Litehome.Db.Models.Abstract;


public class AbstractDbItem
{
   
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public string Id { get; set; }
}
