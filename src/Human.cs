/*
 * Tracks one person by pairing the latest parsed body with its id and the local time it arrived.
 */
using UnityEngine;
using System;

public class Human
{
    private string _id;
    private Body _body;
    private DateTime _lastUpdated;

    public Human()
    {
        _body = null;
        _id = null;
    }

    public string id
    {
        get
        {
            return _id;
        }
    }

    public Body body
    {
        get
        {
            return _body;
        }
    }

    public DateTime lastUpdated
    {
        get
        {
            return _lastUpdated;
        }
    }

    public void Update(Body newBody)
    {
        _body = newBody;
        // Throws if the body is null or carries no UID property.
        _id = _body.Properties[BodyPropertiesType.UID];
        _lastUpdated = DateTime.Now;
    }
}
