/*
 * Plain data holder with no behaviour; Pointers and Data start as empty collections rather than
 * null.
 */
using System.Collections.Generic;
using System;

public class PFObject
{
    public string ObjectId;
    public string ClassName;
    public DateTime UpdatedAt;
    public DateTime CreatedAt;
    public string Password;
    public List<PFPointer> Pointers = new List<PFPointer>(); 
    public Dictionary<string, string> Data = new Dictionary<string, string>();
}
