using CrossCarrier.JalteVex;
using CrossCarrier.JalteVex.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using JalteVexTemplate = CrossCarrier.JalteVex.AskMayoTemplate;

public class AssetItem
{
    [JsonProperty(PropertyName = "is_last_in_path", DefaultValueHandling = DefaultValueHandling.Ignore)]
    private bool _is_last_in_path = false;
    public bool is_last_in_path
    {

        get
        {
            bool result = _is_last_in_path;

            if (!_is_last_in_path)
            {
                if (this.AssetObject != null)
                {
                    result = ((ApAssetBase)this.AssetObject).is_last_in_path;
                }
            }

            return result;
        }
        set
        {
            _is_last_in_path = value;
        }
    }


    [JsonProperty(PropertyName = "is_first_in_path", DefaultValueHandling = DefaultValueHandling.Ignore)]
    private bool _is_first_in_path = false;
    public bool is_first_in_path
    {

        get
        {
            bool result = _is_first_in_path;

            if (!_is_first_in_path)
            {
                if (this.AssetObject != null)
                {
                    result = ((ApAssetBase)this.AssetObject).is_first_in_path;
                }
            }

            return result;
        }
        set
        {
            _is_first_in_path = value;
        }
    }

    private JalteVexTemplate template = JalteVexTemplate.None;
    public JalteVexTemplate Template
    {
        get
        {
            if (this.template == JalteVexTemplate.None)
            {
                if (this.ObjectType == typeof(ApAssetQuestionValue))
                {
                    return JalteVexTemplate.QuestionValue;
                }
                else if (this.ObjectType == typeof(ApAssetQuestionStandard))
                {
                    return JalteVexTemplate.Standard;
                }
                else if (this.ObjectType == typeof(ApAssetRecommendation))
                {
                    return JalteVexTemplate.Recommendation;
                }
                else if (this.ObjectType == typeof(ApAssetForm))
                {
                    return JalteVexTemplate.Form;
                }
                else if (this.ObjectType == typeof(ApAssetStop))
                {
                    return JalteVexTemplate.Stop;
                }
            }
            
            return this.template;
        }
        set
        {
            this.template = value;
        }
    }

    public Type ObjectType
    {
        get
        {
            if (this.AssetObject?.GetType() == null)
            {
                return typeof(ApAssetBase);
            }
            else
            {
                return this.AssetObject?.GetType();
            }
        }
    }

    public AssetItem()
    {

    }

    public AssetItem(JObject assetJObject)
    {
        this.SetAssetObject(assetJObject);
    }

    public AssetItem(ApAssetBase assetObject)
    {
        this.SetAssetObject(assetObject);
    }

    public void SetAssetObject(JObject assetJObject)
    {
        dynamic typeRaw = assetJObject.SelectToken("type");

        if(typeRaw != null)
        {
            string type = typeRaw.ToString();
            switch (type)
            {
                case "question":
                    this.AssetObject = assetJObject.ToObject<ApAssetBase>();
                    break;

                case "question/standard":
                    this.AssetObject = assetJObject.ToObject<ApAssetQuestionStandard>();
                    break;

                case "question/standard_table":
                    this.AssetObject = assetJObject.ToObject<ApAssetQuestionStandardTable>();
                    break;

                case "question/text":
                    this.AssetObject = assetJObject.ToObject<ApAssetQuestionText>();
                    break;

                case "question/value":
                    this.AssetObject = assetJObject.ToObject<ApAssetQuestionValue>();
                    break;

                case "form":
                    this.AssetObject = assetJObject.ToObject<ApAssetForm>();
                    break;

                case "message":
                    this.AssetObject = assetJObject.ToObject<ApAssetMessage>();
                    break;

                case "recommendation":
                    this.AssetObject = assetJObject.ToObject<ApAssetRecommendation>();
                    break;

                case "stop":
                    this.AssetObject = assetJObject.ToObject<ApAssetStop>();
                    break;

                default:
                    this.AssetObject = assetJObject.ToObject<ApAssetBase>();
                    this.Template = JalteVexTemplate.None;
                    break;
            }
        }
        else
        {
            this.AssetObject = assetJObject.ToObject<ApAssetBase>();
            this.Template = JalteVexTemplate.None;
        }
    }

    public void SetAssetObject(ApAssetBase assetObject)
    {
        string serializedJson = JsonConvert.SerializeObject(assetObject);

        switch (assetObject.type)
        {
            case "question":
                this.AssetObject = (ApAssetBase) assetObject;
                break;

            case "question/standard":
                this.AssetObject = JsonConvert.DeserializeObject<ApAssetQuestionStandard>(serializedJson);
                break;

            case "question/text":
                this.AssetObject = JsonConvert.DeserializeObject<ApAssetQuestionText>(serializedJson);
                break;

            case "question/value":
                this.AssetObject = JsonConvert.DeserializeObject<ApAssetQuestionValue>(serializedJson);
                break;

            case "message":
                this.AssetObject = JsonConvert.DeserializeObject<ApAssetMessage>(serializedJson);
                break;

            default:
                this.AssetObject = assetObject;
                this.Template = JalteVexTemplate.None;
                break;
        }
    }

    public object AssetObject { get; set; }

    public ApAssetBase AssetObject_Base
    {
        get
        {
            if (this.ObjectType == typeof(ApAssetBase))
            {
                return (ApAssetBase)this.AssetObject;
            }
            else
            {
                return null;
            }
        }
    }

    public ApAssetQuestionStandard AssetObject_QuestionStandard
    {
        get
        {
            if (this.ObjectType == typeof(ApAssetQuestionStandard))
            {
                return (ApAssetQuestionStandard)this.AssetObject;
            }
            else
            {
                return null;
            }
        }
    }

    public ApAssetQuestionStandardTable AssetObject_QuestionStandardTable
    {
        get
        {
            if (this.ObjectType == typeof(ApAssetQuestionStandardTable))
            {
                return (ApAssetQuestionStandardTable)this.AssetObject;
            }
            else
            {
                return null;
            }
        }
    }

    public ApAssetQuestionText AssetObject_
    {
        get
        {
            if (this.ObjectType == typeof(ApAssetQuestionText))
            {
                return (ApAssetQuestionText)this.AssetObject;
            }
            else
            {
                return null;
            }
        }
    }

    public ApAssetQuestionText AssetObject_QuestionText
    {
        get
        {
            if (this.ObjectType == typeof(ApAssetQuestionText))
            {
                return (ApAssetQuestionText)this.AssetObject;
            }
            else
            {
                return null;
            }
        }
    }

    public ApAssetQuestionValue AssetObject_QuestionValue
    {
        get
        {
            if (this.ObjectType == typeof(ApAssetQuestionValue))
            {
                return (ApAssetQuestionValue)this.AssetObject;
            }
            else
            {
                return null;
            }
        }
    }

    public ApAssetForm AssetObject_Form
    {
        get
        {
            if (this.ObjectType == typeof(ApAssetForm))
            {
                return (ApAssetForm)this.AssetObject;
            }
            else
            {
                return null;
            }
        }
    }

    public ApAssetMessage AssetObject_Message
    {
        get
        {
            if (this.ObjectType == typeof(ApAssetMessage))
            {
                return (ApAssetMessage)this.AssetObject;
            }
            else
            {
                return null;
            }
        }
    }


    public ApAssetRecommendation AssetObject_Recommendation
    {
        get
        {
            if (this.ObjectType == typeof(ApAssetRecommendation))
            {
                return (ApAssetRecommendation)this.AssetObject;
            }
            else
            {
                return null;
            }
        }
    }

    public ApAssetStop AssetObject_Stop
    {
        get
        {
            if (this.ObjectType == typeof(ApAssetStop))
            {
                return (ApAssetStop)this.AssetObject;
            }
            else
            {
                return null;
            }
        }
    }
}
