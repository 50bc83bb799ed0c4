-- The local system's table of received queue events and its key function, as
-- Client.GetSQSEventMessages writes them (WriteSQSMessagestoODBC, UpdateSQSDeleteAction).
CREATE SEQUENCE IF NOT EXISTS lfc_primary_key_seq;

-- A new key for the named column of one office: corp-loc-sequence.
CREATE OR REPLACE FUNCTION sf_GetPrimaryKey(column_name varchar, corp_code integer, loc_code integer)
RETURNS varchar LANGUAGE sql AS
$$ SELECT corp_code || '-' || loc_code || '-' || nextval('lfc_primary_key_seq') $$;

CREATE TABLE IF NOT EXISTS lfc_sqs_messages (
    lfc_sqs_message_id varchar(40) PRIMARY KEY,
    corp_code smallint,
    loc_code smallint,
    location_id integer,
    message_id varchar(100),
    receipt_handle_id varchar(1024),
    vendor_customer_sync_id varchar(50),
    vendor_office_sync_id varchar(50),
    event_type_id varchar(10),
    event_datetime timestamp,
    vendor_wo_position_sync_id varchar(50),
    zalrero_wo_position_sync_id varchar(50),
    vendor_employee_sync_id varchar(50),
    shift_request_id varchar(50),
    cancel_type_id varchar(10),
    cancel_user_id varchar(50),
    downloaded_datetime timestamp,
    sqs_delete_action_performed char(1),
    sqs_delete_action_error varchar(1024),
    json_body varchar(1024)
);
